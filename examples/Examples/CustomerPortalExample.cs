using System;
using System.Text.Json;
using DraneTia.CustomerPortal.CytaDor;
using DraneTia.CustomerPortal.CytaDor.Authentication;
using DraneTia.CustomerPortal.CytaDor.PrimaryContact;
using Galbemex.CustomerPortal.Core;

namespace Examples
{
    /// <summary>018: signs in (refused), then runs the portal calls with a given access token.</summary>
    internal static class CustomerPortalExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: portal BASEURL TOKEN EMAIL ENVIRONMENTNAME");
                return 2;
            }
            // The timeout is a TimeSpan-style string: 30 seconds.
            var settings = new RequestSettings { RestBaseAddress = args[0], RequestTimeout = "00:00:30" };
            string token = args[1];
            var client = new CustomerPortalClient();
            try
            {
                // A refusal with CustomerPortalException is printed and the run continues with the
                // token given on the command line; any other exception ends it.
                client.GetAuthenticationToken(settings, new LicenseModel { SerialNumber = "unknown" });
            }
            catch (CustomerPortalException ex)
            {
                Console.WriteLine("sign in: " + ex.Message);
            }
            // All following calls use the supplied token, not anything obtained from sign-in.
            client.SetPrimaryContact(settings, token, new PrimaryContactModel { EmailAddress = args[2] });
            Console.WriteLine("primary contact: " + client.GetPrimaryContact(settings, token).EmailAddress);
            Console.WriteLine("serial: " + client.GetSerial(settings, token));
            Console.WriteLine("DraneTia Net environment: " + (client.GetDraneTiaNetEnvironment(settings, token)?.ToString() ?? "none"));
            // The create calls run even when the get call already returned an environment.
            Console.WriteLine("created: " + client.CreateDraneTiaNetEnvironment(settings, token, With(new CreateDraneTiaNetEnvironmentRequest(), "Name", args[3])));
            Console.WriteLine("DraneTia Web environment: " + (client.GetDraneTiaWebEnvironment(settings, token)?.ToString() ?? "none"));
            Console.WriteLine("created: " + client.CreateDraneTiaWebEnvironment(settings, token, With(new CreateDraneTiaWebEnvironmentRequest(), "Name", args[3])));
            Console.WriteLine("validation e-mail: " + client.SendValidationEmail(settings, token, With(new EmailValidationRequest(), "EmailAddress", args[2])));
            return 0;
        }

        /// <summary>
        /// Writes a JSON value into the model's Fields under the given key, replacing any existing
        /// entry.
        /// </summary>
        private static T With<T>(T model, string field, string value) where T : PortalModel
        {
            // Serializing first turns the text into a JSON string literal, e.g. abc becomes "abc",
            // so the stored element is of kind String.
            model.Fields[field] = JsonDocument.Parse(JsonSerializer.Serialize(value)).RootElement;
            return model;
        }
    }
}
