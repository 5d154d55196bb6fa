-- Proposals: the control panel and the application register (who checks and approves an
-- application, its control-panel status, templates, extension number, mini-proposal edit status,
-- the interface table and the credit-bureau queue), quotations, the DD bank and rental schedule,
-- numbering, applicant addresses, settlement requests and the proposal-screen lookups.

-- Values handed to the work-flow system; WK_IND turns 'Y' once it has taken them.
create table interface_table (
    application_number varchar(20) not null,
    interface_cde varchar(10) not null,
    interface_value varchar(200),
    wk_ind varchar(1),
    primary key (application_number, interface_cde)
);

create table credit_bureau_request (
    request_id serial primary key,
    application_number varchar(20) not null,
    inserted_dte timestamp not null default now()
);

-- One row per application for the control panel, its searches and the register.
create view capproposalcplookup as
    select a.application_number, a.status_code, s.description, a.user_name, a.cp_status, a.inserted_dte,
        c.product_type, v.vehicle_type_cde
    from application a
    left join status_codes s on s.application_status_code = a.status_code
    left join contract_detail c on c.application_number = a.application_number and c.identification_code = 1
    left join vehicle_detail v on v.application_number = a.application_number and v.identification_code = 1;

-- application_number is set once the quotation is converted to a proposal.
create table quotation_header (
    quot_no varchar(20) primary key,
    quot_date timestamp not null default now(),
    user_name varchar(50),
    application_number varchar(20),
    bp_branch_id int
);

create table bank_dd (
    dd_cde serial primary key,
    application_number varchar(20) not null,
    bank_id int,
    branch_id int,
    role varchar(5),
    name varchar(100),
    account_number varchar(50),
    account_name varchar(100),
    identification_code numeric,
    user_id varchar(50),
    union_pay_ind varchar(1),
    agreement_no varchar(50),
    account_type varchar(5),
    id_card_type varchar(5),
    mobile_number varchar(20),
    union_pay_channel varchar(20),
    et_dd_amount numeric(18,2),
    daily_dd_amount numeric(18,2),
    status varchar(5),
    sign_off varchar(20),
    sign_off_ind varchar(1),
    bank_name varchar(100),
    bank_code varchar(20),
    sign_bank varchar(100),
    holding_cde varchar(20)
);

create table pms_rental_detail (
    application_number varchar(20) not null,
    identification_code numeric not null,
    installment_no int not null,
    rental_amt numeric(18,2),
    primary key (application_number, identification_code, installment_no)
);

-- The last number issued per key: the prefix and the company, user or number revised.
create table number_sequence (
    seq_key varchar(80) primary key,
    last_nbr int not null
);

create table applicant_address (
    application_number varchar(20) not null,
    identification_code numeric not null,
    address_type_cde varchar(5) not null,
    address_txt varchar(500),
    primary key (application_number, identification_code, address_type_cde)
);

create table post_code (
    post_cde varchar(10) not null,
    district_nme varchar(100) not null,
    city_nme varchar(100),
    province_nme varchar(100),
    primary key (post_cde, district_nme)
);

-- Settlement requests of an application's asset (identification_code); request_status stays
-- null until submitted.
create table settlement_request (
    request_id serial primary key,
    application_number varchar(20) not null,
    identification_code numeric not null,
    vin_nbr varchar(50),
    engine_nbr varchar(50),
    dd_branch_id varchar(20),
    dd_branch_nme varchar(100),
    dd_account_nbr varchar(50),
    doc_uploaded_ind varchar(1),
    request_status varchar(5),
    comments varchar(1000),
    other_comments varchar(1000),
    cap_comments varchar(1000),
    inserted_dte timestamp not null default now()
);

-- The vehicles in stock at the dealers, by model (MIOCN).
create table vin_lookup (
    vin_nbr varchar(50) primary key,
    miocn_id varchar(20),
    business_partner_id int,
    engine_nbr varchar(50),
    factory_dte date
);

-- The components (insurance, accessories, ...) a role may finance under a financial product.
create table finance_component (
    component_cde varchar(10) not null,
    financial_product_id int not null,
    role_id int not null,
    component_dsc varchar(100),
    primary key (component_cde, financial_product_id, role_id)
);

create table affiliated_companies_details (
    dealerid int not null,
    company_id int not null,
    company_nme varchar(200),
    registration_no varchar(30),
    primary key (dealerid, company_id)
);

create view affiliated_company_lookup as select dealerid, company_id, company_nme from affiliated_companies_details;

-- The financial products each dealer offers; the dealer as text, as the caller filters on it.
create view producttypelookup as
    select distinct d.business_partner_id::varchar as business_partner_id, f.financial_product_id, f.financial_product_dsc
    from dealer_financial_product d join financial_product f on f.financial_product_id = d.financial_product_id;

-- The users of each user's company, and each user's own name.
create view capallusername as
    select me.workflow_login_nme as wf_login_nme, u.workflow_login_nme, u.user_nme
    from bp_sys_user me join bp_sys_user u on u.company_id = me.company_id;

create view capmainusername as select workflow_login_nme as wkf_login_nme, user_nme from bp_sys_user;

insert into config_parameters values ('MULTI_ASSET', 'Y'), ('LPR_RATE', '3.45'), ('VAT_PCT', '13');

-- The financial-analysis overview and summary comments of an application.
create view faoverviewentity as
    select f.application_number, f.fa_type, f.recommendation_status, f.approved_status,
        (select sum(c.financed_amount) from contract_detail c where c.application_number = f.application_number) as financed_amount
    from financial_analysis f;

create view getfasummarycommentsentity as select application_number, comments from financial_analysis;
