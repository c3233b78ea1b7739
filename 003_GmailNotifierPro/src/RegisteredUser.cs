using System;

namespace GmailNotifierPro
{
    /// <summary>
    ///  Contains fields that represent user info (name, e-mail, registration code).
    /// </summary>
    [Serializable]
    public class RegisteredUser
    {
        /// <summary>
        /// Parameterless constructor for serialization. Name, EMail and RegistrationCode start null
        /// and are not validated here.
        /// </summary>
        public RegisteredUser()
        {
        }
        /// <summary>
        /// Name of the user entered by user when the program was registered.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// E-mail of the user entered by user when the program was registered.
        /// </summary>
        public string EMail { get; set; }

        /// <summary>
        /// Registration code entered by user when the program was registered.
        /// </summary>
        public string RegistrationCode { get; set; }
    }
}
