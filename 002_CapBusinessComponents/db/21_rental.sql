-- Rental calculation: the benchmark (PBOC) lending rates by term, the dealers' legal status, the
-- financial products' rental configuration, the structured-rental charts and the contract
-- figures the calculation reads and writes. Terms count months; rates are annual, in percent.

create table pboc_benchmark_rate (
    min_terms int primary key,
    max_terms int not null,
    pboc_rte numeric not null
);

insert into pboc_benchmark_rate values (1, 6, 4.35), (7, 12, 4.35), (13, 36, 4.75), (37, 60, 4.75), (61, 600, 4.90);

alter table business_partner add column if not exists legal_status_cde varchar(5);

-- ZERO_INTERESTRTE_IND 'F': the product needs a non-zero rate. COMMISSION_TYP 'P': the
-- commission is COMMISSION_PCT of the financed amount. SUBSIDY_RTE: the dealer's rate points.
alter table financial_product
    add column if not exists zero_interestrte_ind varchar(1),
    add column if not exists min_terms int,
    add column if not exists max_terms int,
    add column if not exists max_financed_pct numeric,
    add column if not exists commission_typ varchar(1),
    add column if not exists commission_pct numeric,
    add column if not exists subsidy_rte numeric;

-- FIX_VARIABLE_TYP 'V': the rate moves with PBOC_RTE. PAYMENT_FREQUENCY M, Q, H or Y;
-- RENTAL_MODE 'ARR' (arrears) or 'ADV' (advance); STRUCTURED_IND 'T' with CHART_ID.
alter table contract_detail
    add column if not exists fix_variable_typ varchar(1),
    add column if not exists pboc_rte numeric,
    add column if not exists interest_rate numeric,
    add column if not exists converted_rte numeric,
    add column if not exists payment_frequency varchar(1),
    add column if not exists rental_mode varchar(3),
    add column if not exists rv_amt numeric(18,2) default 0,
    add column if not exists asset_cost_amt numeric(18,2),
    add column if not exists rental_amt numeric(18,2),
    add column if not exists structured_ind varchar(1),
    add column if not exists chart_id int,
    add column if not exists commission_typ varchar(1),
    add column if not exists commission_pct numeric default 0,
    add column if not exists commission_amt numeric(18,2) default 0,
    add column if not exists extra_comm_amt numeric(18,2) default 0,
    add column if not exists used_carcomm_amt numeric(18,2) default 0,
    add column if not exists total_term_charges numeric(18,2),
    add column if not exists calc_subsidy_amt numeric(18,2),
    add column if not exists calc_subsidy_rte numeric default 0;

-- The structured-rental charts of a financial product for a number of terms.
create table rental_chart (
    chart_id int primary key,
    financial_product_id int not null,
    terms int not null,
    chart_dsc varchar(100)
);

-- The steps of a chart: installments startterm..endterm repay pct percent of the financed
-- amount, with no rental at installments zstartterm..zendterm.
create table rental_chart_detail (
    chart_id int not null,
    step_no int not null,
    startterm int,
    endterm int,
    pct numeric,
    zstartterm int,
    zendterm int,
    primary key (chart_id, step_no)
);
