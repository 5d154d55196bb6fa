-- Applicants of an application and their images.

create table applicant_detail (
    application_number varchar(20) not null,
    identification_code numeric not null,
    first_name_eng varchar(100),
    last_name_eng varchar(100),
    primary key (application_number, identification_code)
);

create table applicant_image (
    application_number varchar(20) not null,
    identification_code numeric not null,
    applicant_type varchar(5) not null,
    image bytea,
    primary key (application_number, identification_code, applicant_type)
);
