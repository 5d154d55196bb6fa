-- Contract stage and printing: the stage and its dates, the assets in AST_INVENTORY_LIST, print
-- authorizations, the DD bank and letters, e-sign requests, data modification, the document
-- checklist, phone and fax verification and the print-data views.

create table convert_to_contract (
    application_number varchar(20) primary key,
    contract_stage_cde varchar(5),
    contract_status_cde varchar(5)
);

create table ast_inventory_list (
    asset_id varchar(20) primary key,
    application_number varchar(20),
    make_cde varchar(20),
    model_cde varchar(20),
    asset_price numeric(18,2),
    transmission varchar(20),
    vehicle_body varchar(20),
    engine_cc varchar(20),
    vin_number varchar(50),
    engine_number varchar(50),
    est_delivery_dte date
);

create table print_authorization (
    authorization_id serial primary key,
    application_number varchar(20) not null,
    from_user varchar(50),
    to_user varchar(50),
    action_cde varchar(5),
    request_reason varchar(500),
    decision_reason varchar(500),
    document_cde varchar(20)
);

create table dd_bank_branch (
    bank_id int not null,
    branch_id int not null,
    branch_nme varchar(100),
    primary key (bank_id, branch_id)
);

create table dd_letter_document (
    application_number varchar(20) not null,
    document_cde varchar(20) not null,
    document_dsc varchar(200),
    primary key (application_number, document_cde)
);

create table seal_page_config (
    document_cde varchar(20) not null,
    page_no int not null,
    position_x int,
    position_y int,
    primary key (document_cde, page_no)
);

create table seal_signature_config (
    electronic_id varchar(50) primary key,
    signature_nme varchar(100),
    seal_image bytea
);

create table sign_off_request (
    batch_no varchar(30) not null,
    application_number varchar(20) not null,
    doc_desc varchar(200),
    doc_id varchar(50) not null,
    response_received varchar(1),
    file_hash varchar(200),
    type varchar(5),
    identification_code numeric not null,
    is_app_form varchar(1),
    is_pre_loan varchar(1),
    primary key (batch_no, doc_id, identification_code)
);

create table datamodification (
    application_number varchar(20) primary key,
    modification_ind varchar(1),
    modification_reason varchar(500),
    modified_by varchar(50)
);

create table document_category (
    category_cde varchar(20) primary key,
    category_dsc varchar(100)
);

create table document_list (
    document_cde varchar(20) primary key,
    document_dsc varchar(200),
    category_cde varchar(20),
    model_cde varchar(20)
);

create table document_list_header (
    application_number varchar(20) not null,
    document_cde varchar(20) not null,
    document_status varchar(1),
    received_dte date,
    primary key (application_number, document_cde)
);

create table phoneverification (
    application_number varchar(20) not null,
    identification_code numeric not null,
    identification_number numeric not null,
    phone_type varchar(1),
    phone_number varchar(30),
    verified_ind varchar(1),
    remarks varchar(500),
    primary key (application_number, identification_code, identification_number)
);

create table phoneverificationhistory (
    application_number varchar(20) not null,
    identification_code numeric not null,
    history_seq int not null,
    phone_number varchar(30),
    verified_ind varchar(1),
    remarks varchar(500),
    verified_by varchar(50),
    primary key (application_number, identification_code, history_seq)
);

create view workqueueentity as
    select application_number, identification_code::text as identification_code, identification_number::text as identification_number
    from phoneverification;

create view contractprintingentity as
    select a.application_number, trim(concat(d.first_name_eng, ' ', d.last_name_eng)) as applicant_nme,
        v.asset_model_cde, i.model_cde, i.vin_number, i.engine_number, c.contract_dte, c.first_installment_dte,
        b.union_pay_ind, b.bank_name, b.account_number, b.account_name
    from application a
    left join applicant_detail d on d.application_number = a.application_number and d.identification_code = 1
    left join vehicle_detail v on v.application_number = a.application_number and v.identification_code = 1
    left join ast_inventory_list i on i.application_number = a.application_number
    left join contract_detail c on c.application_number = a.application_number and c.identification_code = 1
    left join bank_dd b on b.application_number = a.application_number;
