-- Diary event codes and status codes.

create table event_codelookup (
    event_cde varchar(5) primary key,
    event_dsc varchar(200),
    event_local_dsc varchar(200)
);
