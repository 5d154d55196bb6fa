-- Dashboard and report sources: quotations, the asset and financial product of an application
-- and the time of its credit decision.

alter table application add column if not exists decision_dte timestamp;

create table quotation_header (
    quot_no varchar(20) primary key,
    quot_date timestamp not null default now(),
    user_name varchar(50),
    application_number varchar(20)
);

create table vehicle_detail (
    application_number varchar(20) primary key,
    asset_make_cde varchar(20),
    asset_model_cde varchar(20)
);

create table contract_detail (
    application_number varchar(20) primary key,
    product_type int
);
