// Stand-in for the maker's Galbemex.CustomerPortal.Core library (not served): the data the Customer
// Portal REST API exchanges with 018. Only ApiToken.Token is read by name; every other model keeps
// the fields the portal sends or the caller sets in Fields, so they pass through unchanged.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Galbemex.CustomerPortal.Core
{
    public class ApiToken
    {
        public string Token { get; set; }
    }

    /// <summary>A portal model whose fields pass through as JSON.</summary>
    public abstract class PortalModel
    {
        [JsonExtensionData]
        public Dictionary<string, JsonElement> Fields { get; set; } = new Dictionary<string, JsonElement>();

        public override string ToString() => JsonSerializer.Serialize(Fields);
    }

    public class DraneTiaNetEnvironment : PortalModel { }
    public class NewDraneTiaNetEnvironmentData : PortalModel { }
    public class CreateDraneTiaNetEnvironmentRequest : PortalModel { }
    public class DraneTiaWebEnvironment : PortalModel { }
    public class NewDraneTiaWebEnvironmentData : PortalModel { }
    public class CreateDraneTiaWebEnvironmentRequest : PortalModel { }
    public class EmailValidationModel : PortalModel { }
    public class EmailValidationRequest : PortalModel { }
}
