using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CysaRio.CoreLogic.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using Xunit;

namespace CysaRio.Tests
{
    public class LookupTests
    {
        private readonly ILookupPersistence lookups = Loaded.Locator.GetService<ILookupPersistence>();

        private static List<string> Descriptions(List<dynamic> rows)
        {
            return rows.Select(X => (string)X.Description).OrderBy(X => X).ToList();
        }

        [Fact]
        public void AProgramGetsItsOwnRowsOrElseThoseOfProgramZero()
        {
            int own = new Random().Next(1000, 1000000), other = own + 1;
            Db.Scalar("INSERT INTO portal.bodytypes (programid, description) VALUES (0, 'Sedan'), (0, 'Coupe'), (@p0, 'Van')", own);

            Assert.Equal(new[] { "Van" }, Descriptions(lookups.GetBodyTypes(own)));
            Assert.Equal(new[] { "Coupe", "Sedan" }, Descriptions(lookups.GetBodyTypes(other)));

            Db.Scalar("INSERT INTO portal.bodytypes (programid, description) VALUES (@p0, 'Truck')", own);
            Assert.Equal(new[] { "Van" }, Descriptions(lookups.GetBodyTypes(own)));
        }

        [Fact]
        public void ASharedListReturnsTheWholeTable()
        {
            Db.Scalar("INSERT INTO portal.carriers (description) VALUES ('Acme Mutual'), ('Prairie Casualty')");

            Assert.Equal(new[] { "Acme Mutual", "Prairie Casualty" }, Descriptions(lookups.GetCarriers()));
        }

        [Fact]
        public void APaymentPlanRowBecomesAListItem()
        {
            int program = new Random().Next(1000000, 2000000);
            Db.Scalar("INSERT INTO portal.paymentplanlist (programid, code, description, iseft, numberofpayments, firstduedays, downpayment, ispaidinfull, term) VALUES (@p0, 'M6', 'Monthly', true, 6, 30, 87.50, false, 6)", program);

            DataRow row = Loaded.Locator.GetService<ILookupDataProvder>().GetPaymentPlans(program).Rows[0];
            PaymentPlanListItem item = DynamicListExtender.DataRowToPaymentPlanListItem(row);

            Assert.Equal(program, item.ProgramId);
            Assert.Equal("M6", item.Code);
            Assert.True(item.IsEft);
            Assert.Equal(6, item.NumberOfPayments);
            Assert.Equal(87.50m, item.DownPayment);
        }
    }
}
