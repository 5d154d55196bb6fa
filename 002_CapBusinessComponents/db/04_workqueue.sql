-- The work queue: point scores, NCB requests, status-change reasons, workflow requests,
-- notifications and letters.

create table point_score (
    application_number varchar(20) not null,
    seq_no int not null,
    model_type varchar(5) not null,
    auto_approve varchar(1),
    br_status varchar(1),
    ir_status varchar(1),
    inserted_dte timestamp not null default now(),
    primary key (application_number, seq_no, model_type)
);

-- NCB (credit bureau) requests: inquiry type N (new) or U (update).
create table ncb_report (
    application_number varchar(20) primary key,
    inquiry_type varchar(1) not null,
    requested_by varchar(50),
    requested_dte timestamp not null default now()
);

create table status_change_reason (
    reason_id serial primary key,
    application_number varchar(20) not null,
    old_status_code varchar(5),
    new_status_code varchar(5),
    reason_cde varchar(10),
    reason_dsc varchar(200),
    user_nme varchar(50),
    comments varchar(1000),
    inserted_dte timestamp not null default now()
);

create table workflow_request (
    request_id bigint primary key,
    application_number varchar(20) not null,
    request_dsc varchar(200),
    new_request_ind varchar(1) not null default 'N',
    processed_by varchar(50),
    time_spent bigint
);

create table notification (
    notification_id serial primary key,
    request_type varchar(10),
    request_status varchar(10),
    application_number varchar(20),
    inserted_by varchar(50),
    inserted_dte timestamp not null default now()
);

create table letter (
    letter_cde varchar(10) primary key,
    letter_dsc varchar(200),
    letter_local_dsc varchar(200)
);

insert into letter values
    ('APPROVAL', 'Approval letter', '批准函'),
    ('CONDITION', 'Conditional approval letter', '有条件批准函'),
    ('REJECT', 'Rejection letter', '拒绝函');
