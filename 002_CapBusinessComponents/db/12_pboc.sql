-- PBOC (the central bank's credit bureau): the applicants' PBOC data, the PBOC query of an
-- application (its requests and responses), and the sections of a parsed
-- PBOC response, each stored by a function CAP_<first 20 characters of the section>Insert.

create table pboc (
    application_number varchar(20) not null,
    identification_code numeric not null,
    overdue_amt numeric,
    primary key (application_number, identification_code)
);

create table pboc_request (
    application_number varchar(20) not null,
    seq_no int not null,
    request_ind int,
    primary key (application_number, seq_no)
);

create table pboc_response (
    application_number varchar(20) not null,
    seq_no int not null,
    response_status varchar(5),
    primary key (application_number, seq_no)
);

create view cap_pboc_query as
    select q.application_number, q.seq_no, q.request_ind, s.response_status
    from pboc_request q
    left join pboc_response s on s.application_number = q.application_number and s.seq_no = q.seq_no;

-- Section PersonalInfoSegmentDetail; a parsed response carries its values as text.
create table pboc_personal_info_segment (
    application_number text,
    seq_no text,
    name text,
    id_number text
);

create function cap_personalinfosegmentdinsert(application_number text, seq_no text, name text, id_number text) returns void as $$
    insert into pboc_personal_info_segment values (application_number, seq_no, name, id_number)
$$ language sql;
