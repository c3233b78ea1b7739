using System;
using System.Drawing;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Serialization;
using GmailNotifierPro.Properties;

namespace GmailNotifierPro
{
	/// <summary>
	/// Classe del generico account di google
	/// </summary>
	[Serializable()]
	public abstract class GoogleGenericAccount: Account
	{
		#region Properties

		public string User { get; set; }
		public string EncryptedPassword  { get; set; }
		[XmlIgnore()]  
		public string PlainPassword  { get; set; }

		#endregion

		#region Public Method

        //costruttori
		public GoogleGenericAccount(): base()
		{}
		public GoogleGenericAccount(GoogleGenericAccount copy): base (copy)
		{ Copy(copy, this); }

		/// <summary>
		/// copio tutto dal clone, dopo aver eseguito la copia del metodo base
		/// </summary>
		/// <param name="clone"></param>
		public override void CopyFromClone (Account clone)
		{
            base.CopyFromClone(clone);
            Copy(clone as GoogleGenericAccount, this);
		}

		#endregion



		#region Private Method

		/// <summary>
		/// esegue la copia tra due classi
		/// </summary>
		private void Copy(GoogleGenericAccount from, GoogleGenericAccount to)
		{
			to.User = from.User;
			to.PlainPassword = from.PlainPassword;
			to.EncryptedPassword = from.EncryptedPassword;
		}
		#endregion

        #region Override

        /// <summary>
        /// ritorna la descrizione dell'account
        /// </summary>
        /// <returns></returns>
        public override string GetDescription()
        {
            return Description + " (" + User + ")";
        }
        /// <summary>
        /// ritorna l'immine grande da usare per l'account
        /// </summary>
        public override Bitmap GetLargeImage()
        {
            return Resources.Account;
        }

        /// <summary>
        /// Ritorna l'utente o l'info da usare per identificare l'account nel main account che è associato con quello
        /// </summary>
        public override string GetUserOrInfo()
        {
            return User;
        }

		/// <summary>
		/// esegue primo tipo di decriptazione
		/// </summary>
		public override void PrepareLoad()
		{
            //decritto la password caricata
			PlainPassword = PasswordProtector.Decrypt(EncryptedPassword);
		}

		/// <summary>
		/// esegue cifratura prima di salvataggio
		/// </summary>
		public override void PrepareSave()
		{
            //verifico l'utente perchè devo salvare le impostazioni di login
            if (!User.Contains("@"))
                User += "@gmail.com";
			//cifra password
			EncryptedPassword = PasswordProtector.Encrypt(PlainPassword);
		}
		#endregion
	}
}
