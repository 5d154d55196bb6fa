-- Quotations: the branch or dealer of a quotation, its detail and rental-detail rows, the
-- quotation enums and a dealer's legal status.

alter table quotation_header add column if not exists bp_branch_id int;

create table quotation_detail (
    quot_no varchar(20) not null,
    asset_seq int not null,
    primary key (quot_no, asset_seq)
);

create table quotation_rental_detail (
    quot_no varchar(20) not null,
    asset_seq int not null,
    rental_seq int not null,
    primary key (quot_no, asset_seq, rental_seq)
);

create table quotation_enum (
    enum_typ varchar(30) not null,
    enum_cde varchar(10) not null,
    enum_dsc varchar(100),
    primary key (enum_typ, enum_cde)
);

alter table business_partner add column if not exists legal_status_cde varchar(10);
