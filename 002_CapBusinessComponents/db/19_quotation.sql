-- Quotations: the branch or dealer of a quotation, its detail and rental-detail rows, the
-- quotation number of each branch or dealer, the quotation enums and a dealer's legal status.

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

-- The last quotation number given to each branch or dealer.
create table quotation_number (
    bp_branch_id int primary key,
    last_nbr int not null
);

create table quotation_enum (
    enum_typ varchar(30) not null,
    enum_cde varchar(10) not null,
    enum_dsc varchar(100),
    primary key (enum_typ, enum_cde)
);

alter table business_partner add column if not exists legal_status_cde varchar(10);
