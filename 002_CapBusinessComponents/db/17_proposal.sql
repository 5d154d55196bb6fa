-- The proposal control panel and the application register: who checks and approves an
-- application, its control-panel status, templates, extension number, mini-proposal edit status,
-- activated contracts, the interface table and the credit-bureau queue.

alter table application
    add column if not exists checking_user varchar(50),
    add column if not exists cp_status varchar(5),
    add column if not exists template_dsc varchar(100),
    add column if not exists extension_nbr varchar(10),
    add column if not exists mini_proposal_sts int;

alter table applicant_detail add column if not exists occupation_cde varchar(10);
alter table vehicle_detail add column if not exists vehicle_type_cde varchar(20);
alter table contract_detail add column if not exists activation_dte timestamp;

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
    left join contract_detail c on c.application_number = a.application_number
    left join vehicle_detail v on v.application_number = a.application_number;
