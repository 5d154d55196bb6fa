-- ESB: sequence numbers, the intelligent-call (automated phone verification) log and its
-- results.

create sequence cap_getfbsequence;
create sequence cap_initiate_singoffsequence;
create sequence cap_cancel_singoffsequence;
create sequence capintelligent_callsequence;

create table intelligent_call_request (
    log_id serial primary key,
    application_no varchar(20) not null,
    identification_code numeric not null,
    call_id varchar(30),
    resp_code varchar(10),
    resp_message varchar(500)
);

create table intelligent_call_item (
    application_no varchar(20) not null,
    identification_code numeric not null,
    call_id varchar(30),
    checklist_cde varchar(20),
    checklist_dsc varchar(200),
    mandatory_ind varchar(1)
);

create table intelligent_call_item_xml (
    application_no varchar(20) not null,
    identification_code numeric not null,
    call_id varchar(30),
    checklist_cde varchar(20),
    xml_cde varchar(20),
    xml_tag varchar(200)
);

create table intelligent_call_result (
    application_no varchar(20) not null,
    call_id varchar(30) not null,
    living_address_verification varchar(200),
    employment_verification varchar(200),
    contact_name_verification varchar(200),
    contact_phone_verification varchar(200),
    primary key (application_no, call_id)
);
