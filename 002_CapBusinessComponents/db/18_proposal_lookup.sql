-- Proposal-screen lookups: companies, their branches and the users who may see them, zones,
-- marketing persons, dealer showrooms, financial-product groups, the validity dates of a
-- dealer's product offers and the proposal enums.

create table company (
    company_id int primary key,
    company_nme varchar(100)
);

create table branch (
    bp_branch_id int primary key,
    company_id int,
    branch_nme varchar(100)
);

create table user_branch (
    workflow_login_nme varchar(50) not null,
    bp_branch_id int not null,
    primary key (workflow_login_nme, bp_branch_id)
);

create table zone (
    zone_id int primary key,
    bp_branch_id int,
    zone_nme varchar(100)
);

create table marketing_person (
    marketing_person_id int primary key,
    zone_id int,
    marketing_person_nme varchar(100)
);

create table showroom (
    showroom_id int primary key,
    business_partner_id int,
    showroom_nme varchar(100)
);

create table product_group (
    fp_group_id int primary key,
    fp_group_dsc varchar(100)
);

create table proposal_enum (
    enum_typ varchar(30) not null,
    enum_cde varchar(10) not null,
    enum_dsc varchar(100),
    primary key (enum_typ, enum_cde)
);
