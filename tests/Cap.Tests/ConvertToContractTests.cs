/*
 * Tests ConvertToContractBO on one seeded application, CTC-1, that has an asset, a document, and
 * two bank rows. The entity from ReadConvertToContract is filled further by the asset and document
 * reads and saved with Update, and the contract status is read before and after. Print
 * authorization is checked as refused, approved, and then refused again once used. Model updates
 * and the print objects are checked for both a known and an unknown application or asset.
 */
using System;
using System.Data;
using Cap.Business.Components.WorkQueue;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.WorkQueue;
using CAP.Business.Contracts.WorkQueue;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ConvertToContractTests
    {
        public ConvertToContractTests()
        {
            // The bank rows differ only by union_pay_ind and bank name, so the DD letter test can
            // tell which one was picked.
            DatabaseFixture.Execute(@"
                delete from application where application_number like 'CTC-%';
                delete from applicant_detail where application_number like 'CTC-%';
                delete from vehicle_detail where application_number like 'CTC-%';
                delete from contract_detail where application_number like 'CTC-%';
                delete from convert_to_contract where application_number like 'CTC-%';
                delete from ast_inventory_list where application_number like 'CTC-%';
                delete from document_uploading where application_number like 'CTC-%';
                delete from print_authorization where application_number like 'CTC-%';
                delete from bank_dd where application_number like 'CTC-%';
                insert into application (application_number) values ('CTC-1');
                insert into applicant_detail (application_number, identification_code, first_name_eng, last_name_eng) values ('CTC-1', 1, 'Li', 'Lei');
                insert into vehicle_detail values ('CTC-1', 'MK1', 'MD1');
                insert into contract_detail (application_number, product_type) values ('CTC-1', 1);
                insert into ast_inventory_list (asset_id, application_number, model_cde, vin_number) values ('CTC-A1', 'CTC-1', 'MD1', 'VIN1');
                insert into document_uploading (application_number, file_name) values ('CTC-1', 'contract.pdf');
                insert into bank_dd (application_number, union_pay_ind, bank_name) values ('CTC-1', 'Y', 'Union bank'), ('CTC-1', 'N', 'Plain bank');");
        }

        [Fact]
        public void ContractStageIsReadAndUpdatedAndPrintingNeedsAnUnusedApproval()
        {
            using (ConvertToContractBO contract = new ConvertToContractBO())
            {
                ConvertToContract entity = contract.ReadConvertToContract("CTC-1");
                // The asset and document reads add their tables to the same entity that
                // ReadConvertToContract returned.
                contract.ReadContractAsset(entity, "CTC-1");
                contract.ReadContractDocument(entity, "CTC-1");
                Assert.Equal("VIN1", entity.DataSource.Tables["AST_INVENTORY_LIST"].Rows[0]["vin_number"]);
                Assert.Equal("contract.pdf", entity.DataSource.Tables["DOCUMENT_UPLOADING"].Rows[0]["file_name"]);
                // Before any convert_to_contract row exists, the status is an empty string.
                Assert.Equal("", contract.CheckContractStatus("CTC-1"));
                // The values are the application, contract stage S2, and status P, in the table's
                // column order.
                entity.DataSource.Tables["CONVERT_TO_CONTRACT"].Rows.Add("CTC-1", "S2", "P");
                entity.DataSource.Tables["CONTRACT_DETAIL"].Rows[0]["CONTRACT_DTE"] = new DateTime(2024, 6, 1);
                // A single Update saves the new stage row and the changed contract date.
                contract.Update(entity);

                DataSet again = contract.ReadConvertToContract("CTC-1").DataSource;
                Assert.Equal("S2", again.Tables["CONVERT_TO_CONTRACT"].Rows[0]["contract_stage_cde"]);
                Assert.Equal(new DateTime(2024, 6, 1), again.Tables["CONTRACT_DETAIL"].Rows[0]["contract_dte"]);
                Assert.Equal("P", contract.CheckContractStatus("CTC-1"));
                // An unknown application gives "" rather than throwing.
                Assert.Equal("", contract.CheckContractStatus("CTC-none"));

                contract.LogPrintAuthorization("CTC-1", "ctc.user", "ctc.boss", "R", "reprint");
                // An authorization logged with status "R" is not enough, so the check throws.
                Assert.Throws<BaseApplicationException>(() => contract.CheckPrintingAuthorization("CTC-1", "ctc.user"));
                contract.UpdatePrintAuthorizationEntry("CTC-1", "ctc.boss", "ctc.user", "A", "fine");
                // After the entry is set to "A", the check passes without throwing.
                contract.CheckPrintingAuthorization("CTC-1", "ctc.user");
                contract.UpdatePrintAuthorizationStatus("CTC-1", "ctc.user", "CONTRACT");
                // Once the approval is marked as used for "CONTRACT", printing is refused again.
                Assert.Throws<BaseApplicationException>(() => contract.CheckPrintingAuthorization("CTC-1", "ctc.user"));

                // An existing asset id gives { "T" }.
                Assert.Equal(new[] { "T" }, contract.UpdateModelInfo("CTC-1", "CTC-A1", "MD2", "MK1", 99000m, "AT", "SUV", "1998", "VIN2", "ENG2", new DateTime(2024, 7, 1)));
                // An unknown asset id gives { "F" } instead of an exception.
                Assert.Equal(new[] { "F" }, contract.UpdateModelInfo("CTC-1", "CTC-none", "MD2", "MK1", 0m, "", "", "", "", "", DateTime.Today));
            }
        }

        [Fact]
        public void PrintDataComesAsContractObjectsAndTheDDLetterByUnionPayIndicator()
        {
            using (ConvertToContractBO contract = new ConvertToContractBO())
            {
                ContractPrintingEntity deviation = contract.ReadAssetAcceptanceDevDoc("CTC-1");
                // The name is the first and last English names joined by a space.
                Assert.Equal("Li Lei", deviation.APPLICANT_NME);
                Assert.Equal("MD1", deviation.ASSET_MODEL_CDE);
                Assert.Equal("VIN1", contract.ReadContractPrinting("CTC-1").VIN_NUMBER);
                // "Y" and "N" pick the union-pay and the other bank row.
                Assert.Equal("Union bank", contract.ReadDDLetterPrinting("CTC-1", "Y").BANK_NAME);
                Assert.Equal("Plain bank", contract.ReadDDLetterPrinting("CTC-1", "N").BANK_NAME);
                // An unknown application still gives an object, with a null APPLICATION_NUMBER, so
                // callers must check the field, not the reference.
                Assert.Null(contract.ReadContractPrinting("CTC-none").APPLICATION_NUMBER);
            }
        }
    }
}
