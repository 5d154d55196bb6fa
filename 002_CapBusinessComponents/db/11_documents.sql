-- Uploaded documents: an application's files, uploaded XML documents and the six sections of
-- imported credit-report spreadsheets.

create table document_uploading (
    document_number serial primary key,
    application_number varchar(20) not null,
    file_name varchar(260),
    document_file bytea,
    special_document_ind varchar(1) not null default 'N'
);

create view documentuploadingentity as
    select document_number, application_number, file_name, special_document_ind from document_uploading order by document_number;

create table xml_upload (
    xml_upload_id serial primary key,
    application_number varchar(20),
    file_name varchar(260),
    xml_document text
);

create table bhf_center_loan (
    ref_number varchar(30) not null,
    seq_no int not null,
    loan_type varchar(50),
    loan_amount numeric(18,2),
    balance_amount numeric(18,2),
    primary key (ref_number, seq_no)
);

create table bhf_company_acc (
    ref_number varchar(30) not null,
    seq_no int not null,
    company_nme varchar(100),
    account_number varchar(50),
    balance_amount numeric(18,2),
    primary key (ref_number, seq_no)
);

create table bhf_customer_info (
    ref_number varchar(30) not null,
    seq_no int not null,
    customer_nme varchar(100),
    id_number varchar(30),
    primary key (ref_number, seq_no)
);

create table bhf_loan_record (
    ref_number varchar(30) not null,
    seq_no int not null,
    lender_nme varchar(100),
    loan_amount numeric(18,2),
    overdue_amount numeric(18,2),
    primary key (ref_number, seq_no)
);

create table bhf_record_inquiry (
    ref_number varchar(30) not null,
    seq_no int not null,
    inquiry_dte date,
    inquirer_nme varchar(100),
    inquiry_reason varchar(100),
    primary key (ref_number, seq_no)
);

create table bhf_transaction_info (
    ref_number varchar(30) not null,
    seq_no int not null,
    transaction_dte date,
    transaction_type varchar(50),
    transaction_amount numeric(18,2),
    primary key (ref_number, seq_no)
);
