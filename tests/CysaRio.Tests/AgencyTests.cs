/*
 * Exercises the agency service end to end against the Portal database. Agencies, their offices and
 * their producers are saved through the service and then read back by id, by code and by parent.
 * Each test builds its own rows with fresh codes, so its counts cover only what it created and do
 * not depend on rows left by earlier runs. Every service call goes through Call, which fails the
 * test at the first unsuccessful response, before any Data member is read.
 */
using System;
using System.Collections.Generic;
using CysaRio.CoreLogic.Entities;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Services;
using Xunit;

namespace CysaRio.Tests
{
    public class AgencyTests
    {
        /// <summary>
        /// Comes from the shared locator that Loaded sets up once for all test classes.
        /// </summary>
        private readonly IAgencyService service = Loaded.Locator.GetService<IAgencyService>();

        /// <summary>
        /// Fills a request through the given action and asserts Success, so a failed save or select
        /// stops the test at that call instead of surfacing later as a null Data member.
        /// </summary>
        private IServiceResponse Call(Func<IServiceRequest, IServiceResponse> call, Action<dynamic> fill)
        {
            IServiceResponse response = Loaded.Call(call, fill);
            Assert.True(response.Success);
            return response;
        }

        private IAgency SaveAgency()
        {
            // The code is "A" plus the first 8 hex digits of a new Guid, which keeps it unique in
            // a shared database. The appointed date carries a -5 hour offset, and the select test
            // compares it after the round trip.
            var agency = new Agency { DisplayName = "Lone Star Agency", AgencyCode = "A" + Guid.NewGuid().ToString("N").Substring(0, 8), IsEnabled = true, DateAppointed = new DateTimeOffset(2024, 5, 1, 0, 0, 0, TimeSpan.FromHours(-5)) };
            return Call(service.SaveAgency, X => X.Agency = agency).Data.Agency;
        }

        private IAgencyOffice SaveOffice(int agencyId)
        {
            // Offices get the same kind of unique code, prefixed with "O", and always belong to
            // the agency id passed in.
            var office = new AgencyOffice { AgencyId = agencyId, OfficeName = "Main", OfficeCode = "O" + Guid.NewGuid().ToString("N").Substring(0, 8), City = "Austin", State = "TX" };
            return Call(service.SaveAgencyOffice, X => X.AgencyOffice = office).Data.AgencyOffice;
        }

        private IProducer SaveProducer(int agencyId, int officeId, string password = "secret")
        {
            // The password defaults to "secret". The encryption test passes its own value so it
            // can compare the stored column against it.
            var producer = new Producer { AgencyId = agencyId, OfficeId = officeId, ProducerCode = "P" + Guid.NewGuid().ToString("N").Substring(0, 8), Login = "jdoe", Password = password };
            return Call(service.SaveProducer, X => X.Producer = producer).Data.Producer;
        }

        [Fact]
        public void AnAgencySavedIsSelectedByIdAndByCode()
        {
            IAgency saved = SaveAgency();
            Assert.True(saved.AgencyId > 0);

            // Selecting by id passes a null code, and selecting by code passes id 0. Both forms
            // must find the same row.
            IAgency byId = Call(service.SelectAgency, X => { X.agencyId = saved.AgencyId; X.agencyCode = null; }).Data.Agency;
            IAgency byCode = Call(service.SelectAgency, X => { X.agencyId = 0; X.agencyCode = saved.AgencyCode; }).Data.Agency;

            Assert.Equal("Lone Star Agency", byId.DisplayName);
            Assert.Equal(saved.DateAppointed, byId.DateAppointed);
            Assert.Equal(saved.AgencyId, byCode.AgencyId);

            // Saving the same object again, now carrying its id, is expected to change the row
            // with that id, and the select by id confirms the rename.
            saved.DisplayName = "Renamed";
            Call(service.SaveAgency, X => X.Agency = saved);
            Assert.Equal("Renamed", Call(service.SelectAgency, X => { X.agencyId = saved.AgencyId; X.agencyCode = null; }).Data.Agency.DisplayName);
        }

        [Fact]
        public void OfficesAreSelectedByIdByCodeAndByAgency()
        {
            IAgency agency = SaveAgency();
            IAgencyOffice office = SaveOffice(agency.AgencyId);
            // A second office of the same agency and one office of another agency make the
            // by-agency listing below return exactly 2 offices, none of them from the other
            // agency.
            SaveOffice(agency.AgencyId);
            SaveOffice(SaveAgency().AgencyId);

            IAgencyOffice byId = Call(service.SelectAgencyOffice, X => { X.agencyOfficeId = office.OfficeId; X.agencyOfficeCode = null; X.agencyId = null; }).Data.AgencyOffice;
            IAgencyOffice byCode = Call(service.SelectAgencyOffice, X => { X.agencyOfficeId = 0; X.agencyOfficeCode = office.OfficeCode; X.agencyId = agency.AgencyId; }).Data.AgencyOffice;
            // The right office id paired with a wrong agency id (the agency's id plus 1) is
            // expected to find nothing, so the agency id acts as a filter.
            IAgencyOffice otherAgency = Call(service.SelectAgencyOffice, X => { X.agencyOfficeId = office.OfficeId; X.agencyOfficeCode = null; X.agencyId = agency.AgencyId + 1; }).Data.AgencyOffice;
            List<IAgencyOffice> offices = Call(service.SelectAgencyOfficesByAgencyId, X => X.agentid = agency.AgencyId).Data.AgencyOffice;

            Assert.Equal("Austin", byId.City);
            Assert.Equal(office.OfficeId, byCode.OfficeId);
            Assert.Null(otherAgency);
            Assert.Equal(2, offices.Count);
            Assert.All(offices, X => Assert.Equal(agency.AgencyId, X.AgencyId));
        }

        [Fact]
        public void ProducersOfAnAgencyAndOfAnOfficeAreNotMixedUp()
        {
            IAgency agency = SaveAgency();
            IAgencyOffice first = SaveOffice(agency.AgencyId);
            IAgencyOffice second = SaveOffice(agency.AgencyId);
            IProducer producer = SaveProducer(agency.AgencyId, first.OfficeId);
            // One producer sits in the first office and two in the second. The agency listing must
            // return all 3, and the office listing only the 2.
            SaveProducer(agency.AgencyId, second.OfficeId);
            SaveProducer(agency.AgencyId, second.OfficeId);

            List<IProducer> ofAgency = Call(service.SelectProducersByAgencyId, X => X.agencyid = agency.AgencyId).Data.Producer;
            List<IProducer> ofOffice = Call(service.SelectProducersByOfficeId, X => X.officeid = second.OfficeId).Data.Producer;
            IProducer selected = Call(service.SelectProducer, X => { X.producerId = 0; X.producerCode = producer.ProducerCode; X.agencyId = agency.AgencyId; X.officeId = first.OfficeId; }).Data.Producer;
            // The producer's own id paired with the other office of the same agency is expected to
            // find nothing.
            IProducer wrongOffice = Call(service.SelectProducer, X => { X.producerId = producer.ProducerId; X.producerCode = null; X.agencyId = agency.AgencyId; X.officeId = second.OfficeId; }).Data.Producer;

            Assert.Equal(3, ofAgency.Count);
            Assert.Equal(2, ofOffice.Count);
            Assert.All(ofOffice, X => Assert.Equal(second.OfficeId, X.OfficeId));
            Assert.Equal(producer.ProducerId, selected.ProducerId);
            Assert.Null(wrongOffice);
        }

        [Fact]
        public void APasswordIsStoredEncryptedAndReadBackAsGiven()
        {
            IAgency agency = SaveAgency();
            // The password holds a symbol and a space, so the round trip covers more than plain
            // letters.
            IProducer producer = SaveProducer(agency.AgencyId, SaveOffice(agency.AgencyId).OfficeId, "p@ss word");

            // Reads the column straight from portal.producers, bypassing the service, so the
            // assertion sees the stored form rather than the decrypted one.
            object stored = Db.Scalar("SELECT password FROM portal.producers WHERE producerid = @p0", producer.ProducerId);
            IProducer read = Call(service.SelectProducer, X => { X.producerId = producer.ProducerId; X.producerCode = null; X.agencyId = null; X.officeId = null; }).Data.Producer;

            Assert.NotEqual("p@ss word", stored);
            Assert.Equal("p@ss word", read.Password);
        }
    }
}
