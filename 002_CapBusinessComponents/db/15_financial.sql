-- Financial analysis: the worksheet of an application and its sections, approval conditions and
-- reasons with their code lists and the worksheet's enumerations.

-- fa_type I/C (individual, company); the statuses are application status codes.
create table financial_analysis (
    application_number varchar(20) primary key,
    fa_type varchar(1),
    recommendation_status varchar(5),
    approved_status varchar(5),
    comments varchar(1000)
);

create table fa_enum (
    enum_type varchar(20) not null,
    enum_cde varchar(5) not null,
    enum_dsc varchar(100),
    primary key (enum_type, enum_cde)
);

insert into fa_enum values
    ('FA_TYPE', 'I', 'Individual'),
    ('FA_TYPE', 'C', 'Company'),
    ('COMMENT_TYPE', 'CR', 'Credit'),
    ('COMMENT_TYPE', 'PV', 'Phone verification'),
    ('COMMENT_TYPE', 'FI', 'Field investigation');

create table approval_condition_master (
    condition_cde varchar(5) primary key,
    condition_dsc varchar(200)
);

insert into approval_condition_master values
    ('C01', '12 post-dated cheques'),
    ('C02', 'Additional guarantor'),
    ('C03', 'Increase down payment');

-- condition_status O/C/W (open, closed, waived).
create table approval_condition (
    application_number varchar(20) not null,
    condition_cde varchar(5) not null,
    condition_dsc varchar(200),
    condition_status varchar(1),
    approved_by varchar(50),
    approved_dte timestamp,
    primary key (application_number, condition_cde)
);

create table approval_reason_master (
    reason_cde varchar(5) primary key,
    reason_dsc varchar(200)
);

insert into approval_reason_master values
    ('R01', 'Stable income'),
    ('R02', 'Low exposure'),
    ('R03', 'Adequate security');

create table approval_reason (
    application_number varchar(20) not null,
    reason_cde varchar(5) not null,
    comments varchar(500),
    primary key (application_number, reason_cde)
);

-- The worksheet sections.
create table fa_cashflow (
    application_number varchar(20) not null,
    cashflow_cde varchar(10) not null,
    amount numeric,
    primary key (application_number, cashflow_cde)
);

create table fa_cashflow_comments (
    application_number varchar(20) primary key,
    comments varchar(1000)
);

create table fa_payment_capacity (
    application_number varchar(20) primary key,
    income_amt numeric,
    expense_amt numeric,
    installment_amt numeric
);

create table fa_capacity_code (
    application_number varchar(20) not null,
    capacity_cde varchar(10) not null,
    primary key (application_number, capacity_cde)
);

create table fa_income_rental_detail (
    application_number varchar(20) not null,
    line_nbr int not null,
    income_amt numeric,
    rental_amt numeric,
    primary key (application_number, line_nbr)
);

-- comment_type as in fa_enum COMMENT_TYPE.
create table fa_comments_history (
    application_number varchar(20) not null,
    comment_id int not null,
    comment_type varchar(2),
    comments varchar(1000),
    user_nme varchar(50),
    inserted_dte timestamp,
    primary key (application_number, comment_id)
);

create table fa_director (
    application_number varchar(20) not null,
    director_nbr int not null,
    director_nme varchar(200),
    id_card_nbr varchar(30),
    primary key (application_number, director_nbr)
);

create table fa_other_company_history (
    application_number varchar(20) not null,
    line_nbr int not null,
    company_nme varchar(200),
    history_dsc varchar(500),
    primary key (application_number, line_nbr)
);

create table fa_phonefax_verification (
    application_number varchar(20) not null,
    line_nbr int not null,
    phone_nbr varchar(30),
    verified_ind varchar(1),
    primary key (application_number, line_nbr)
);

create table fa_security_offer (
    application_number varchar(20) not null,
    line_nbr int not null,
    security_dsc varchar(200),
    security_amt numeric,
    primary key (application_number, line_nbr)
);
