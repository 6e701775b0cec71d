/*
 * Maps a quote's additional drivers and their violations between data rows from Layer and entity
 * objects, and sends entity fields back to Layer for updates and inserts. Reads build one entity
 * per row. Driver reads then attach licence data to each driver. Violation saves choose insert or
 * update by whether ViolationId is still zero.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Helpers;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;

namespace CysaRio.CoreLogic.Persistence
{
    public partial class QuotePersistence : AbstractPersistence, IQuotePersistence
    {
        /// <summary>
        /// Starts from an instance resolved through Locator and copies only columns that are
        /// present and non-null, so any absent or null column leaves that instance's own value in
        /// place.
        /// </summary>
        private IAdditionalDriver BuildAdditionalDriver(DataRow row)
        {
            dynamic dr = row.AsDynamic();

            IAdditionalDriver driver = Locator.GetService<IAdditionalDriver>();

            //Driver
            if (!row.IsNullOrMissing("DriverId"))
            {
                // The row's DriverId column fills AdditionalDriverId, which
                // SelectAdditionalDriverByQuoteId later uses as the key for the licence lookup.
                driver.AdditionalDriverId = dr.DriverId;
            }

            if (!row.IsNullOrMissing("QuoteId"))
            {
                driver.QuoteId = dr.QuoteId;
            }

            if (!row.IsNullOrMissing("FirstName"))
            {
                driver.FirstName = dr.FirstName;
            }

            if (!row.IsNullOrMissing("LastName"))
            {
                driver.LastName = dr.LastName;
            }

            if (!row.IsNullOrMissing("Action"))
            {
                driver.Action = dr.Action;
            }

            if (!row.IsNullOrMissing("Match"))
            {
                driver.Match = dr.Match;
            }

            if (!row.IsNullOrMissing("IsDeleted"))
            {
                driver.IsDeleted = dr.IsDeleted;
            }

            if (!row.IsNullOrMissing("DateAdded"))
            {
                driver.DateAdded = dr.DateAdded;
            }

            if (!row.IsNullOrMissing("LastModified"))
            {
                driver.LastModified = dr.LastModified;
            }

            if (!row.IsNullOrMissing("DateOfBirth"))
            {
                driver.DateOfBirth = dr.DateOfBirth;
            }
            
            return driver;
        }

        public void UpdateAdditionalDriver(IAdditionalDriver additionalDriver)
        {
            // Passes every mapped field except DateAdded and LastModified, so those two values are
            // never sent on update.
            Layer.UpdateAdditionalDriver(
                additionalDriver.AdditionalDriverId,
                additionalDriver.QuoteId,
                additionalDriver.FirstName,
                additionalDriver.LastName,
                additionalDriver.Action,
                additionalDriver.Match,
                additionalDriver.IsDeleted,
                additionalDriver.DateOfBirth
            );
        }

        public List<IAdditionalDriver> SelectAdditionalDriverByQuoteId(int quoteId)
        {
            var rows = Layer.SelectAdditionalDriversByQuoteId(quoteId);

            // A null or empty result returns null rather than an empty list, so callers must check
            // for null before iterating.
            if (rows.IsNullOrEmpty()) return null;

            List<IAdditionalDriver> drivers = new List<IAdditionalDriver>();

            foreach (DataRow row in rows.Rows)
            {
                drivers.Add(BuildAdditionalDriver(row));
            }

            // Runs only after every row is built and makes one licence lookup per driver, so three
            // drivers mean three extra SelectLicenseByDriverId calls.
            drivers.ForEach(X => X.LicenseInfo = SelectLicenseByDriverId(X.AdditionalDriverId) );

            return drivers;
        }

        public virtual void SaveAdditionalDriverViolation(IViolation additionalDriverViolation)
        {
            // A ViolationId of 0 marks a violation not yet stored and goes to insert; any other
            // value, such as 42, goes to update under that id.
            if (additionalDriverViolation.ViolationId == 0)
            {
                InsertAdditionalDriversViolation(additionalDriverViolation);
            }
            else
            {
                UpdateAdditionalDriversViolation(additionalDriverViolation);
            }
        }

        public int InsertAdditionalDriversViolation(IViolation additionalDriverViolation)
        {
            // Writes the id returned by Layer back onto the passed object, so saving the same
            // object again takes the update branch in SaveAdditionalDriverViolation instead of
            // inserting a second record.
            additionalDriverViolation.ViolationId = Layer.InsertAdditionalDriverViolation(
                additionalDriverViolation.DriverId,
                additionalDriverViolation.SourceId,
                additionalDriverViolation.IncidentDate,
                additionalDriverViolation.ConvictionDate,
                additionalDriverViolation.IsDeleted,
                additionalDriverViolation.ViolationListId
            );

            return additionalDriverViolation.ViolationId;
        }

        public List<IViolation> SelectAdditionalDriversViolationByDriverId(int driverId)
        {
            var rows = Layer.SelectAdditionalDriverViolationsByDriverId(driverId);

            // Like the driver query, a null or empty result returns null, not an empty list.
            if (rows.IsNullOrEmpty()) return null;

            List<IViolation> violations = new List<IViolation>();

            foreach (DataRow row in rows.Rows)
            {
                violations.Add(BuildAdditionalDriverViolation(row));
            }

            return violations;
        }

        public void UpdateAdditionalDriversViolation(IViolation additionalDriverViolation)
        {
            // Unlike insert, this passes the existing ViolationId to Layer together with the other
            // fields, which are otherwise the same as on insert.
            Layer.UpdateAdditionalDriverViolation(
                additionalDriverViolation.ViolationId,
                additionalDriverViolation.DriverId,
                additionalDriverViolation.SourceId,
                additionalDriverViolation.IncidentDate,
                additionalDriverViolation.ConvictionDate,
                additionalDriverViolation.IsDeleted,
                additionalDriverViolation.ViolationListId
            );
        }
    }
}
