/*
 * Runs one pass through the services: it saves and reads back an agency, begins, reloads and
 * searches a quote, adds a signature, reads a setting and a lookup list, writes a report history
 * row and stores a file, printing what comes back. Every service is fetched from the shared
 * locator. The agency, quote, signature and storage services are called through Call with a
 * dynamic request, and the settings, lookup and report history objects are called directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CysaRio.CoreLogic.Entities;
using CysaRio.CoreLogic.Persistence;
using CysaRio.Framework;
using CysaRio.Framework.AzureStorage;
using CysaRio.Framework.AzureStorage.Interfaces;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;

// The caller's part: load the assemblies, take the services from the locator, call them.
new CysaRio.CoreLogic.AssemblyLoader();
new FrameworkAzureStorageAssemblyLoader();
// Instance returns the one static locator, so the factory registered here is seen by every later
// GetService call, and it replaces any factory already stored for ISettingPersistence.
IServiceLocator locator = ServiceLocator.Instance();
locator.Register<ISettingPersistence>(() => new SettingsPersistence());

// Builds a fresh ServiceRequest for each call, so members set by one fill never reach another
// request; fill writes onto its ExpandoObject Data, and the service's response is returned
// unchanged.
IServiceResponse Call(Func<IServiceRequest, IServiceResponse> service, Action<dynamic> fill)
{
    IServiceRequest request = new ServiceRequest();
    fill(request.Data);
    return service(request);
}

var agencies = locator.GetService<IAgencyService>();
// The code is HC plus the clock's ticks modulo 100000, so ticks ending in 01234 give HC1234;
// Data.Agency is bound at run time, and a value that is not an IAgency fails there.
IAgency agency = Call(agencies.SaveAgency, X => X.Agency = new Agency { DisplayName = "Hill Country Insurance", AgencyCode = "HC" + DateTime.Now.Ticks % 100000, IsEnabled = true }).Data.Agency;
IAgency found = Call(agencies.SelectAgency, X => { X.agencyId = 0; X.agencyCode = agency.AgencyCode; }).Data.Agency;
Console.WriteLine($"Agency {found.AgencyId}: {found.DisplayName} ({found.AgencyCode})");

var quotes = locator.GetService<IQuoteService>();
var quote = new Quote { ProgramId = 1, Term = 6, EffectiveDate = DateTimeOffset.Now.Date, AgencyId = agency.AgencyId, ProducerCode = "EX-1", RequestId = Guid.NewGuid().ToString() };
quote.Insureds.Add(new Insured { FirstName = "Ana", LastName = "Reyes", TaxId = "123-45-6789", DateOfBirth = new DateTime(1985, 4, 2) });
var vehicle = new Vehicle { Year = 2019, Make = "Toyota", Model = "Corolla", VIN = "2T1BURHE0KC000001" };
vehicle.Coverages.Add(new Coverage { CoverageCodeId = 1, Premium = 412.50m });
quote.Vehicles.Add(vehicle);
Call(quotes.BeginQuote, X => X.Quote = quote);
// The quote id is read from the local object after BeginQuote returns; BeginQuote's own response,
// including Success, is not looked at.
IQuote loaded = Call(quotes.ReturnQuote, X => X.QuoteId = quote.QuoteId).Data.Quote;
// The casts to Quote throw InvalidCastException if ReturnQuote gives another IQuote type, and
// Insureds[0] or Vehicles[0] throws if that list comes back empty.
Console.WriteLine($"Quote {loaded.QuoteId}: {loaded.Insureds[0].FirstName} {loaded.Insureds[0].LastName}, {loaded.Vehicles[0].Year} {loaded.Vehicles[0].Make}, premium {((Quote)loaded).TotalPremium()}, expires {((Quote)loaded).ExpirationDate():yyyy-MM-dd}");

List<IQuote> results = Call(quotes.SearchQuotes, X => X.SearchRequest = new QuoteSearchRequest { InsuredLastName = "Rey", ProducerCode = "EX-1" }).Data.Quotes;
Console.WriteLine($"Search for Rey*: {results.Count} quote(s)");

var signatures = locator.GetService<IESignatureService>();
int signatureId = Call(signatures.InsertESignature, X => X.ESignature = new ESignature { QuoteId = quote.QuoteId, Key = "applicant", Signature = "Ana Reyes", IPAddress = "127.0.0.1", SignedOn = DateTimeOffset.Now }).Data.ESignatureId;
List<IESignature> signed = Call(signatures.GetSignatures, X => X.QuoteId = quote.QuoteId).Data.ESignatures;
Console.WriteLine($"Signature {signatureId}: {signed.Count} signature(s) on quote {quote.QuoteId}");

Console.WriteLine("Setting AzureStorage.ConnectionString: " + locator.GetService<ISettingsService>().GetSetting<string>("AzureStorage.ConnectionString"));
Console.WriteLine($"Lookup list of body types for program 1: {locator.GetService<ILookupPersistence>().GetBodyTypes(1).Count} row(s)");

var reports = locator.GetService<IReportHistoryPersistence>();
int reportId = reports.InsertReportHistory(quote.QuoteId, "<mvr status=\"clear\"/>", 1);
Console.WriteLine($"Report {reportId}: {reports.SelectReportHistory(reportId)}");

var storage = locator.GetService<IAzureStorageService>();
// PathInfo is the quote id as text, and FileData is the UTF-8 bytes of a short message.
IServiceResponse saved = Call(storage.SaveFileToCloud, X => { X.ContainerName = "quotes"; X.PathInfo = quote.QuoteId.ToString(); X.FileName = "application.txt"; X.FileData = Encoding.UTF8.GetBytes("Application for quote " + quote.QuoteId); });
Console.WriteLine("Saved file: " + saved.Data.Uri);
List<string> files = Call(storage.GetFileListFromContainer, X => X.ContainerName = "quotes").Data.Uris;
Console.WriteLine($"Files in container quotes: {files.Count}");
