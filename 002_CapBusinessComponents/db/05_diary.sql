-- The application diary (events of DiaryBO and of the work queue) and user reminders.

create table diary_entry (
    application_number varchar(20) not null,
    increment_number int not null,
    dms_date timestamp,
    event_number int,
    event_type varchar(1),
    identification_code numeric,
    status_code varchar(5),
    user_name varchar(50),
    user_role varchar(50),
    user_message_text varchar(500),
    local_message_text varchar(500),
    primary key (application_number, increment_number)
);

create view getdiaryentity as select * from diary_entry order by application_number, increment_number;

create table reminder (
    reminder_id numeric primary key,
    user_nme varchar(50) not null,
    reminder_txt varchar(500),
    reminder_count int not null default 0
);

create table reminder_attachment (
    reminder_id numeric not null,
    file_nme varchar(200) not null,
    primary key (reminder_id, file_nme)
);

create view reminderentity as select * from reminder order by reminder_id;
