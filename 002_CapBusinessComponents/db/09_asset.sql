-- Assets (vehicle models), financial products and the makes each dealer finances under them.

create table asset_lookup (
    miocn_id varchar(20) primary key,
    asset_make_cde varchar(20),
    asset_make_dsc varchar(100),
    asset_brand_cde varchar(20),
    asset_brand_dsc varchar(100),
    asset_model_cde varchar(20),
    asset_model_dsc varchar(100),
    vehicle_type_cde varchar(20),
    vehicle_type_dsc varchar(100),
    vehicle_subtyp_cde varchar(20),
    vehicle_subtyp_dsc varchar(100),
    lease_service_fee_amt numeric(12, 2)
);

create table financial_product (
    financial_product_id int primary key,
    financial_product_dsc varchar(100),
    fp_type varchar(10)
);

create table dealer_financial_product (
    business_partner_id int not null,
    financial_product_id int not null,
    asset_make_cde varchar(20) not null,
    primary key (business_partner_id, financial_product_id, asset_make_cde)
);
