-- Stationery (printed forms): templates per make and city, the tables and columns they print.

create table stationary_template (
    template_id int not null,
    asset_make_cde varchar(20) not null,
    city_cde varchar(20) not null,
    document_cde varchar(20) not null,
    document_type varchar(20),
    template_file varchar(200),
    primary key (template_id, asset_make_cde, city_cde)
);

create table stationary_template_table (
    template_id int not null,
    table_nme varchar(50) not null,
    where_clause_txt varchar(1000),
    primary key (template_id, table_nme)
);

create table stationary_template_column (
    template_id int not null,
    column_id int not null,
    table_nme varchar(50) not null,
    column_nme varchar(50) not null,
    column_type varchar(20),
    primary key (template_id, column_id)
);
