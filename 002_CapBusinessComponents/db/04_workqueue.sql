-- The work queue: point scores of an application's decision runs.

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
