-- Messages about applications and the required-fields configuration.

create table messages (
    message_id serial primary key,
    application_number varchar(20) not null,
    from_user_nme varchar(50),
    to_user_nme varchar(50),
    message_txt varchar(2000)
);

create table required_fields (
    form_nme varchar(100) not null,
    field_nme varchar(100) not null,
    primary key (form_nme, field_nme)
);
