using System;
using UnityEngine;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Details of the signed-in user; needs the private token.
    /// </summary>
    public class UserMeEndpoint : Endpoint<User>
    {
        private static readonly string _endpoint = "/main/v1/user/me";

        public UserMeEndpoint(OAuthGate oauthGate = null)
            : base(true, oauthGate)
        {
            DebugModuleName = DebugModuleName + ".User.Me";

            _URL = _endpoint;
            _HttpMethod = "GET";
        }

        //! Details that do not make a valid user give a UserError listing what is wrong
        protected override void ProcessResponse(Action<User, WebError> onCompletion)
        {
            Utils.Builder<User>.BuilderErrors[] errors;
            User user = new User.Builder(JsonUtility.FromJson<UserDataJson>(_HTTPResponse.DataAsText)).Build(out errors);

            onCompletion?.Invoke(user, errors == null ? null : new UserError(errors));
        }
    }
}
