-- Users, password history, roles, privileges, business rules, the portal menu and dealers.

create table config_parameters (
    parameter_nme varchar(50) primary key,
    parameter_value varchar(200)
);

insert into config_parameters values ('VERSION_NUMBER', '1.0.0');

create table bp_sys_user (
    workflow_login_nme varchar(50) primary key,
    user_nme varchar(100),
    workflow_password_txt varchar(100),
    active_ind char(1) not null default 'Y',
    role_id int,
    company_id int,
    inserted_by varchar(50),
    execution_dte timestamp,
    last_passwordexpiry_dte timestamp,
    workflow_newuser_ind char(1),
    change_password_sts char(1),
    password_history_msr int,
    password_expiry_msr int,
    attempt_msr int not null default 0,
    attempt_dte timestamp,
    language_cde varchar(3),
    designation_nme varchar(100)
);

create table bp_sys_user_htr (
    workflow_login_nme varchar(50) not null,
    history_seq int not null,
    workflow_password_txt varchar(100),
    execution_dte timestamp,
    primary key (workflow_login_nme, history_seq)
);

create table role_privilege (
    role_id int not null,
    privilege_cde varchar(50) not null,
    primary key (role_id, privilege_cde)
);

create view user_privilege as
    select u.workflow_login_nme, p.privilege_cde
    from bp_sys_user u join role_privilege p on p.role_id = u.role_id;

create table business_rule (
    application_id varchar(20) not null,
    role_id int not null,
    rule_cde varchar(50) not null,
    rule_value varchar(200),
    primary key (application_id, role_id, rule_cde)
);

create view user_business_rule as
    select u.workflow_login_nme, r.application_id, r.rule_cde, r.rule_value
    from bp_sys_user u join business_rule r on r.role_id = u.role_id;

create table menu_tree (
    application_id varchar(20) not null,
    node_nme varchar(100) not null,
    parent_nme varchar(100),
    node_url varchar(200),
    order_nbr int,
    privilege_cde varchar(50),
    primary key (application_id, node_nme)
);

create table workflow_criteria (
    criteria_id int primary key,
    tl_login_nme varchar(50)
);

create table business_partner (
    business_partner_id int primary key,
    business_partner_nme varchar(100),
    marketing_email varchar(100),
    legal_status_cde varchar(10)
);

create table user_dealer (
    workflow_login_nme varchar(50) not null,
    business_partner_id int not null,
    primary key (workflow_login_nme, business_partner_id)
);

create view dealerlookup as
    select d.workflow_login_nme, b.business_partner_id, b.business_partner_nme
    from user_dealer d join business_partner b on b.business_partner_id = d.business_partner_id;
