-- NCIIC ID-card checks: the local cache of the service's answers and the applicants' NCIIC records.

create table nciic_response (
    id_card_no varchar(18) not null,
    name varchar(100) not null,
    nciic_response_cde varchar(5),
    image bytea,
    inquiry_datetime timestamp,
    primary key (id_card_no, name)
);

create table applicant_nciic (
    application_number varchar(20) not null,
    identification_code numeric not null,
    id_card_no varchar(18),
    name varchar(100),
    primary key (application_number, identification_code)
);
