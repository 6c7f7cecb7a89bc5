namespace TorsaNix.Network.RestApi
{
    using TorsaNix.Utils;


    /// <summary>
    /// This class contains every error relative to User
    /// </summary>
    public class UserError : WebError
    {
        /// <summary>
        /// Gets the building errors.
        /// </summary>
        /// <value>The building errors.</value>
        public TorsaNix.Utils.Builder<User>.BuilderErrors[] BuildingErrors { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorsaNix.Network.RestApi.UserError"/> class.
        /// </summary>
        /// <param name="errors">Errors.</param>
        public UserError(TorsaNix.Utils.Builder<User>.BuilderErrors[] errors)
        {
            // Status -1 marks a failure while building the result on the client, not an HTTP
            // status from the server. The details are in BuildingErrors.
            status = -1;
            error = "Error when building the result.";
            BuildingErrors = errors;
        }
    }
}
