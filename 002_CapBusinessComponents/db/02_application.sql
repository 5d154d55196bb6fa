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
    exp_recalc_ind int,
    -- Rescore requests and bulk recommendations.
    rescore_by varchar(50),
    rescore_dte timestamp,
    req_sts_cde varchar(5),
    rcmd_sts_cde varchar(5),
    rcmd_comments varchar(500),
    rcmd_dte timestamp,
    rcmd_user varchar(50),
    rcmd_limit numeric,
    credit_user varchar(50),
    credit_dte timestamp,
    decision_dte timestamp,
    esb_seq_no varchar(30),
    cms_document_ind varchar(1),
    rescore_status varchar(1),
    -- The running work time.
    work_time bigint,
    checking_user varchar(50),
    cp_status varchar(5),
    template_dsc varchar(100),
    extension_nbr varchar(10),
    mini_proposal_sts int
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
    occupation_cde varchar(10),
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
    -- FIX_VARIABLE_TYP 'V': the rate moves with PBOC_RTE. PAYMENT_FREQUENCY M, Q, H or Y;
    -- RENTAL_MODE 'ARR' (arrears) or 'ADV' (advance); STRUCTURED_IND 'T' with CHART_ID.
    fix_variable_typ varchar(1),
    pboc_rte numeric,
    interest_rate numeric,
    converted_rte numeric,
    payment_frequency varchar(1),
    rental_mode varchar(3),
    rv_amt numeric(18,2) default 0,
    asset_cost_amt numeric(18,2),
    rental_amt numeric(18,2),
    structured_ind varchar(1),
    chart_id int,
    commission_typ varchar(1),
    commission_pct numeric default 0,
    commission_amt numeric(18,2) default 0,
    extra_comm_amt numeric(18,2) default 0,
    used_carcomm_amt numeric(18,2) default 0,
    total_term_charges numeric(18,2),
    calc_subsidy_amt numeric(18,2),
    calc_subsidy_rte numeric default 0,
    primary key (application_number, identification_code)
);
