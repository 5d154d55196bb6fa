-- Lookups: the linear-values switches and the field investigators of each branch.

create table linearvalueslookup (
    linear_value_id int primary key,
    this_req_ind varchar(1)
);

insert into linearvalueslookup values (1, 'F');

create table field_investigator (
    fi_id int primary key,
    fi_nme varchar(100),
    bp_branch_id int
);
