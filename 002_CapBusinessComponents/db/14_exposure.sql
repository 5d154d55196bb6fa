-- Exposure and blacklist: the blacklist, the contract-system (CMS) contracts and their
-- customers, the findings of an application's exposure search, and the applicants' financials
-- and financial ratios.

create table blacklist (
    blacklist_id int primary key,
    id_card_nbr varchar(30),
    local_name varchar(200),
    english_name varchar(200)
);

create table cms_contract (
    contract_number varchar(20) primary key,
    live_sts varchar(1) not null,
    contract_status_cde varchar(5) not null
);

-- role_ind B/C/G (borrower, co-borrower, guarantor); customer_type_ind I/C (individual, company).
create table cms_customer (
    contract_number varchar(20) not null,
    id_nbr varchar(30) not null,
    role_ind varchar(1) not null,
    customer_type_ind varchar(1) not null,
    customer_nme varchar(200),
    employer_name varchar(200),
    residence_telephone varchar(30),
    mobile_telephone varchar(30),
    primary key (contract_number, id_nbr)
);

-- Every applicant of every application, as a CAP exposure finding.
create view cap_exposure_source as
    select t.application_number as exp_application_number, coalesce(a.status_code, '') as application_status_cde,
        t.is_inactive_ind as exp_inactive_ind,
        case when t.main_applicant = 'Y' then 'B' when t.applicant_type is not null then 'C' else 'G' end as exp_applicant_role_ind,
        'I' as exp_applicant_type_ind, d.id_card_nbr as exp_applicant_card_id, d.first_name_thai as exp_applicant_name,
        c.financed_amount as net_financed_amt, d.employer_name, d.residence_telephone, d.mobile_telephone,
        concat_ws(' ', d.first_name_eng, d.middle_name_eng, d.last_name_eng) as exp_applicant_name_eng
    from applicant_type t
    join applicant_detail d on d.application_number = t.application_number and d.identification_code = t.identification_code
    join application a on a.application_number = t.application_number
    left join (select application_number, sum(financed_amount) as financed_amount from contract_detail group by application_number) c on c.application_number = t.application_number
    union all
    select t.application_number, coalesce(a.status_code, ''), t.is_inactive_ind,
        case when t.main_applicant = 'Y' then 'B' when t.applicant_type is not null then 'C' else 'G' end,
        'C', d.regestration_no, d.company_name_thai, c.financed_amount, null, null, null, d.company_name_eng
    from applicant_type t
    join company_detail d on d.application_number = t.application_number and d.identification_code = t.identification_code
    join application a on a.application_number = t.application_number
    left join (select application_number, sum(financed_amount) as financed_amount from contract_detail group by application_number) c on c.application_number = t.application_number;

-- Findings of the exposure search, per applicant (identification_code) of an application.
create table applicant_blacklist (
    application_number varchar(20) not null,
    identification_code numeric not null,
    line_nbr int not null,
    applicant_type_ind varchar(1),
    applicant_role_ind varchar(1),
    search_module_ind varchar(1),
    searched_by varchar(50),
    blacklist_id int,
    primary key (application_number, identification_code, line_nbr)
);

-- exp_type_ind N/A (normal, additional); facility_type_ind P (searched) or T (this application).
create table capexposure (
    application_number varchar(20) not null,
    identification_code numeric not null,
    line_nbr int not null,
    applicant_type_ind varchar(1),
    applicant_role_ind varchar(1),
    is_exposed_ind varchar(1),
    exp_type_ind varchar(1),
    facility_type_ind varchar(1),
    exp_inactive_ind varchar(1),
    application_status_cde varchar(5),
    exp_applicant_role_ind varchar(1),
    exp_applicant_type_ind varchar(1),
    exp_application_number varchar(20),
    sys_identified_ind varchar(1),
    is_contingent_ind varchar(1),
    exp_applicant_card_id varchar(30),
    exp_applicant_name varchar(200),
    asset_make_cde varchar(20),
    asset_brand_cde varchar(20),
    asset_model_cde varchar(20),
    net_financed_amt numeric,
    bp_dealer_id bigint,
    fp_group_id bigint,
    financial_product_id bigint,
    no_of_terms bigint,
    primary key (application_number, identification_code, line_nbr)
);

create table cmsexposure (
    application_number varchar(20) not null,
    identification_code numeric not null,
    line_nbr int not null,
    applicant_type_ind varchar(1),
    applicant_role_ind varchar(1),
    is_exposed_ind varchar(1),
    exp_type_ind varchar(1),
    facility_type_ind varchar(1),
    exp_inactive_ind varchar(1),
    live_sts varchar(1),
    contract_status_cde varchar(5),
    contract_number varchar(20),
    exp_applicant_role_ind varchar(1),
    exp_application_number varchar(20),
    sys_identified_ind varchar(1),
    is_contingent_ind varchar(1),
    primary key (application_number, identification_code, line_nbr)
);

-- The applicants' financial figures by code, per request type.
create table applicant_financials (
    application_number varchar(20) not null,
    request_type int not null,
    identification_code numeric not null,
    applicant_role_ind varchar(1),
    code varchar(20) not null,
    value numeric,
    primary key (application_number, request_type, identification_code, code)
);

create table application_financialratios (
    application_number varchar(20) not null,
    code varchar(20) not null,
    description varchar(200),
    active_ind varchar(1),
    visible_ind varchar(1),
    eval_result double precision,
    primary key (application_number, code)
);
