-- Applications, their applicants (individuals and companies) and the applicants' images.

create table application (
    application_number varchar(20) primary key,
    status_code varchar(5),
    user_name varchar(50),
    business_partner_id int,
    bp_branch_id int,
    company_id int,
    inserted_dte timestamp not null default now()
);

create table applicant_type (
    application_number varchar(20) not null,
    identification_code numeric not null,
    applicant_type varchar(1),
    main_applicant varchar(1),
    guarantor_type varchar(5),
    is_inactive_ind varchar(1) default 'F',
    primary key (application_number, identification_code)
);

create table applicant_detail (
    application_number varchar(20) not null,
    identification_code numeric not null,
    first_name_eng varchar(100),
    last_name_eng varchar(100),
    middle_name_eng varchar(100),
    id_card_nbr varchar(30),
    id_card_typ varchar(5),
    first_name_thai varchar(200),
    blacklist_ind varchar(1),
    blacklist_norecord_ind varchar(1),
    employer_name varchar(200),
    residence_telephone varchar(30),
    mobile_telephone varchar(30),
    primary key (application_number, identification_code)
);

create table company_detail (
    application_number varchar(20) not null,
    identification_code numeric not null,
    regestration_no varchar(30),
    company_name_thai varchar(200),
    company_name_eng varchar(200),
    blacklist_ind varchar(1),
    blacklist_norecord_ind varchar(1),
    primary key (application_number, identification_code)
);

create table applicant_image (
    application_number varchar(20) not null,
    identification_code numeric not null,
    applicant_type varchar(5) not null,
    image bytea,
    primary key (application_number, identification_code, applicant_type)
);
