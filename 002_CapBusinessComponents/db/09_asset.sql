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
    lease_service_fee_amt numeric(12, 2),
    active_ind varchar(1),
    asset_price numeric(18,2)
);

create table financial_product (
    financial_product_id int primary key,
    financial_product_dsc varchar(100),
    fp_type varchar(10),
    min_finance_amt numeric(18,2),
    max_finance_amt numeric(18,2),
    fp_group_id int,
    -- ZERO_INTERESTRTE_IND 'F': the product needs a non-zero rate. COMMISSION_TYP 'P': the
    -- commission is COMMISSION_PCT of the financed amount. SUBSIDY_RTE: the dealer's rate points.
    zero_interestrte_ind varchar(1),
    min_terms int,
    max_terms int,
    max_financed_pct numeric,
    commission_typ varchar(1),
    commission_pct numeric,
    subsidy_rte numeric
);

create table dealer_financial_product (
    business_partner_id int not null,
    financial_product_id int not null,
    asset_make_cde varchar(20) not null,
    -- A dealer offers a product from valid_from_dte to valid_to_dte; a null end is open.
    valid_from_dte date,
    valid_to_dte date,
    primary key (business_partner_id, financial_product_id, asset_make_cde)
);
