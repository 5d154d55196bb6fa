-- Quotations: a quotation's detail and rental-detail rows and the quotation enums.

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
