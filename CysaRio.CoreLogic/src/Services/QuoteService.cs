/*
 * Handles quote requests by taking quote data from the request, passing it to persistence and
 * settings services resolved through a shared locator, and wrapping the outcome in a service
 * response. Beginning and saving a quote follow the same path, returning a quote picks a lookup
 * key, and searching adjusts the dates before it queries.
 */
using CysaRio.Framework;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace CysaRio.CoreLogic.Services {
    public class QuoteService : IQuoteService {
        /// <summary>
        /// Every method resolves its dependencies from this field at call time.
        /// </summary>
        public IServiceLocator Locator = ServiceLocator.Instance();

        /// <summary>
        /// Sets only the success flag; callers fill in Data afterwards.
        /// </summary>
        private IServiceResponse Response(bool successful) {
            var result = Locator.GetService<IServiceResponse>();
            result.Success = successful;

            return result;
        }

        public IServiceResponse BeginQuote(IServiceRequest request) {
            var persistence = Locator.GetService<IQuotePersistence>();

            IQuote quote = request.Data.Quote;

            persistence.SaveQuote(quote);

            var response = Response(true);

            response.Data.Quote = quote;

            return response;
        }

        public IServiceResponse ReturnQuote(IServiceRequest request) {
            var persistence = Locator.GetService<IQuotePersistence>();

            string requestId = string.Empty;
            int quoteId = 0;

            // Each read is wrapped on its own, so a request that lacks one member still yields the
            // other, and a failed read keeps its default.
            try {
                requestId = request.Data.RequestId;
            } catch { }
            try {
                quoteId = request.Data.QuoteId;
            } catch { }

            // A nonzero id wins: QuoteId 42 loads by 42 even if RequestId is set, and QuoteId 0
            // loads by RequestId.
            IQuote quote = quoteId != 0
                         ? persistence.GetQuote(quoteId)
                         : persistence.GetQuote(requestId);

            // Success is true whatever the lookup returned, including null.
            var response = Response(true);
            response.Data.Quote = quote;

            return response;
        }

        public IServiceResponse SaveQuote(IServiceRequest request) {
            var persistence = Locator.GetService<IQuotePersistence>();

            IQuote quote = request.Data.Quote;

            persistence.SaveQuote(quote);
            var response = Response(true);

            response.Data.Quote = quote;
            return response;
        }

        public IServiceResponse SearchQuotes(IServiceRequest request) {
            IQuoteSearchRequest searchRequest = request.Data.SearchRequest;

            // Any earlier value, such as an unset DateTime.MinValue, is raised to the smallest
            // date a SQL datetime column accepts.
            if (searchRequest.QuoteStarted <= SqlDateTime.MinValue.Value) {
                searchRequest.QuoteStarted = SqlDateTime.MinValue.Value;
            }

            var settings = Locator.GetService<ISettingPersistence>();

            // Overwrites whatever FromDate the caller sent with the stored integer setting.
            searchRequest.FromDate = settings.GetSetting<int>("FromDate");

            // Starts as a failed response with an empty list, so a null search result still
            // returns a non-null Quotes list.
            var response = new ServiceResponse();
            response.Data.Quotes = new List<IQuote>(0);
            response.Success = false;

            var persistence = Locator.GetService<IQuotePersistence>();
            var quotes = persistence.Search(searchRequest);

            if (quotes != null) {
                response.Data.Quotes = quotes;
                response.Success = true;
            }

            return response;
        }
    }
}
