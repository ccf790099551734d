using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using MelveTor.Data.SqlClient;
using MelveTor.GetSatisfaction.DataEntities;
using MelveTor.Interfaces;
using MelveTor.Web;
using MelveTor.WebDataService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelveTor.GetSatisfaction
{
    /// <summary>
    /// The online community: its topics and people from the community's data service, and the
    /// user's community account as the web data service keeps it (its UserNames table).
    /// </summary>
    public static class GetSatisfactionHelper
    {
        static string CompanyTopics
        {
            get { return GetSatisfactionConstants.ApiAddress + "/companies/" + GetSatisfactionConstants.CompanyName + "/topics.json"; }
        }

        /// <summary>The most recently active topics, of the program's product when one is given.</summary>
        public static TopicData GetRecentTopics(int maxTopics, ApplicationType? applicationType = null)
        {
            return DownloadTopics(CompanyTopics + "?sort=recently_active&limit=" + maxTopics + ProductFilter(applicationType));
        }

        public static TopicData GetCreatedTopics(int maxTopics, IGetSatisfactionUser user)
        {
            return DownloadTopics(GetSatisfactionConstants.ApiAddress + "/people/" + Uri.EscapeDataString(user.UniqueIDGetSatisfaction) + "/topics.json?limit=" + maxTopics);
        }

        public static TopicData GetFollowedTopics(int maxTopics, IGetSatisfactionUser user)
        {
            return DownloadTopics(GetSatisfactionConstants.ApiAddress + "/people/" + Uri.EscapeDataString(user.UniqueIDGetSatisfaction) + "/followed/topics.json?limit=" + maxTopics);
        }

        /// <summary>The topics holding the words, of the program's product unless all products are searched.</summary>
        public static TopicData GetMatchingTopics(List<string> words, ApplicationType? applicationType, bool searchAllProducts)
        {
            return DownloadTopics(CompanyTopics + "?query=" + Uri.EscapeDataString(string.Join(" ", words.ToArray())) + (searchAllProducts ? string.Empty : ProductFilter(applicationType)));
        }

        static string ProductFilter(ApplicationType? applicationType)
        {
            return applicationType.HasValue ? "&product=" + Uri.EscapeDataString(ApplicationTypeStrings.GetAbbreviationString(applicationType.Value)) : string.Empty;
        }

        static TopicData DownloadTopics(string address)
        {
            using (var client = new WebClient())
            {
                return JsonConvert.DeserializeObject<TopicData>(client.DownloadString(address));
            }
        }

        /// <summary>The topics the company ranked first come first; otherwise the order stays.</summary>
        public static void ApplyPrioritySort(TopicData topics)
        {
            if (topics != null && topics.data != null)
                topics.data = topics.data.OrderByDescending(topic => topic.bralanor_rank).ToList();
        }

        /// <summary>The community member with the e-mail address, or null.</summary>
        public static Person GetPersonInfo(string email)
        {
            using (var client = new WebClient())
            {
                JToken person = JObject.Parse(client.DownloadString(GetSatisfactionConstants.ApiAddress + "/people.json?query=" + Uri.EscapeDataString(email)))["data"];
                return person != null && person.HasValues ? person.First.ToObject<Person>() : null;
            }
        }

        public static string GetProfileUrl(IGetSatisfactionUser user)
        {
            return GetSatisfactionConstants.CommunityAddress + "/people/" + Uri.EscapeDataString(user.UsernameGetSatisfaction ?? string.Empty);
        }

        /// <summary>
        /// The page to open in the community. Signing the user in on the way is the community's own
        /// sign-in service, which this program does not hold, so the page opens as it is.
        /// </summary>
        public static string GetRedirectPageUrl(string forumDestination, IGetSatisfactionUser user)
        {
            return forumDestination;
        }

        /// <summary>The community accounts, other than the user's own, that use the user's e-mail address.</summary>
        public static ErrorResult<WebStreamResponseAsDataSet> GetNordevexUserMatches(IGetSatisfactionUser user, string webServerAddress, LorreviaProvider provider)
        {
            IWebDataService client = null;
            try
            {
                client = WebDataServiceTools.GetWebDataServiceClient(webServerAddress);
                WebStreamResponseAsDataSet response = client.GS_LoadMatchingAccounts(GetMatchingAccountsWhereClause(user, provider)).AsDataSetResponse();
                return new ErrorResult<WebStreamResponseAsDataSet>(response, response.ErrorCode);
            }
            catch (Exception ex)
            {
                return new ErrorResult<WebStreamResponseAsDataSet>(new ErrorCode(false, "Loading the community accounts failed.", ex.Message));
            }
            finally
            {
                WebDataServiceTools.CloseWebDataServiceClient(client);
            }
        }

        static string GetMatchingAccountsWhereClause(IGetSatisfactionUser user, LorreviaProvider provider)
        {
            string where = provider.DelimitEqual("GetSatisfactionEmail", user.EmailGetSatisfaction);
            return string.IsNullOrEmpty(user.UniqueIDGetSatisfaction) ? where : where + " AND NOT " + provider.DelimitEqual("GetSatisfactionId", user.UniqueIDGetSatisfaction);
        }

        /// <summary>
        /// Creates the user's community account on the web data service, or brings the accounts of
        /// the same e-mail address up to date; in the background when asked.
        /// </summary>
        public static ErrorCode VerifyOrCreateGetSatisfactionUser(IGetSatisfactionUser user, string webServerAddress, LorreviaProvider provider, bool inBackground)
        {
            string where = provider.DelimitEqual("GetSatisfactionEmail", user.EmailGetSatisfaction);
            Func<ErrorCode> verify = () =>
            {
                IWebDataService client = null;
                try
                {
                    client = WebDataServiceTools.GetWebDataServiceClient(webServerAddress);
                    return client
                        .GS_CreateNordevexUserOrUpdateExistingMatches(where, user.UsernameGetSatisfaction, user.EmailGetSatisfaction, user.UniqueIDGetSatisfaction, user.PasswordGetSatisfaction)
                        .AsDataSetResponse().ErrorCode;
                }
                catch (Exception ex)
                {
                    return new ErrorCode(false, "Saving the community account failed.", ex.Message);
                }
                finally
                {
                    WebDataServiceTools.CloseWebDataServiceClient(client);
                }
            };
            if (!inBackground)
                return verify();
            ThreadPool.QueueUserWorkItem(state => verify());
            return new ErrorCode(true);
        }
    }
}
