-- Applications, their applicants (individuals and companies), the applicants' images, and the
-- assets (VEHICLE_DETAIL) and contracts (CONTRACT_DETAIL) of an application, one of each per
-- identification code (the first is 1). These two load here, before the views that join them.

create table application (
    application_number varchar(20) primary key,
    status_code varchar(5),
    user_name varchar(50),
    business_partner_id int,
    bp_branch_id int,
    company_id int,
    inserted_dte timestamp not null default now(),
    wrt_sts varchar(1),
    status_changed_by varchar(50),
    submitted_to varchar(50),
    submitted_dte timestamp,
    submitted_by varchar(50),
    open_dte timestamp,
    exp_recalc_ind int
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
    lending_cde varchar(30),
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

create table vehicle_detail (
    application_number varchar(20) not null,
    asset_make_cde varchar(20),
    asset_model_cde varchar(20),
    identification_code numeric not null default 1,
    asset_brand_cde varchar(20),
    vehicle_type_cde varchar(20),
    vin_nbr varchar(50),
    engine_nbr varchar(50),
    license_id varchar(30),
    vd_taken_ind varchar(1),
    primary key (application_number, identification_code)
);

create table contract_detail (
    application_number varchar(20) not null,
    product_type int,
    identification_code numeric not null default 1,
    product_group int,
    terms int,
    financed_amount numeric,
    activation_dte timestamp,
    contract_dte date,
    first_installment_dte date,
    third_party_contract_sts varchar(5),
    cont_disb_ind varchar(1),
    lpr_rte numeric,
    primary key (application_number, identification_code)
);
