// Stand-in for Facebook's sign-in as the app reaches it through Xamarin.Auth: an OAuth2Request GET of the
// Graph API's "me" with the account's "access_token". There is no Facebook here: it knows the sample
// profiles below by their token and answers any other token with the Graph API's invalid-token error.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Plugins;

namespace Xamarin.Auth
{
    public class Response
    {
        readonly string _text;

        public Response(HttpStatusCode statusCode, string text)
        {
            StatusCode = statusCode;
            _text = text;
        }

        public HttpStatusCode StatusCode { get; }

        public string GetResponseText() => _text;
    }

    public class OAuth2Request
    {
        /// <summary>The Graph API profile (JSON) of each known access token.</summary>
        public static readonly Dictionary<string, string> Profiles = new Dictionary<string, string>
        {
            ["EAAB-jcarter"] = "{\"id\":\"1000042\",\"first_name\":\"James\",\"last_name\":\"Carter\",\"email\":\"james.carter@example.org\"}"
        };

        readonly string _method;
        readonly Uri _url;
        readonly Account _account;

        public OAuth2Request(string method, Uri url, IDictionary<string, string> parameters, Account account)
        {
            _method = method;
            _url = url;
            _account = account;
        }

        public Task<Response> GetResponseAsync()
        {
            PluginLog.Add($"OAuth2Request {_method} {_url.GetLeftPart(UriPartial.Path)}");
            _account.Properties.TryGetValue("access_token", out var token);
            return Task.FromResult(token != null && Profiles.TryGetValue(token, out var profile)
                ? new Response(HttpStatusCode.OK, profile)
                : new Response(HttpStatusCode.BadRequest, "{\"error\":{\"message\":\"Invalid OAuth access token.\",\"type\":\"OAuthException\",\"code\":190}}"));
        }
    }
}
