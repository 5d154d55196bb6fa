-- Rental calculation: the benchmark (PBOC) lending rates by term and the structured-rental
-- charts. Terms count months; rates are annual, in percent.

create table pboc_benchmark_rate (
    min_terms int primary key,
    max_terms int not null,
    pboc_rte numeric not null
);

insert into pboc_benchmark_rate values (1, 6, 4.35), (7, 12, 4.35), (13, 36, 4.75), (37, 60, 4.75), (61, 600, 4.90);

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
