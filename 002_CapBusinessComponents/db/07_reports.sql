-- Dashboard and report sources: the time of an application's credit decision (quotations,
-- assets and contracts are in 02_application.sql and 17_proposal.sql).

alter table application add column if not exists decision_dte timestamp;
