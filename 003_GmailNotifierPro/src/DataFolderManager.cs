/*
 * Decides where settings and logs live: in the executable's directory when a marker file is
 * present there (portable mode), otherwise under per-user application data folders. Initialize
 * must run first to detect the mode, fill the static paths and create the settings folder. The
 * getters read the current mode on every call, so all paths follow portableActive. SetPortableMode
 * switches modes at runtime, saves the configuration, reopens the logger and notifies handlers
 * added through AddChangedHandler.
 */
using System.IO;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

// store the different paths used by the program
internal sealed class DataFolderManager {

	/// <summary>
	/// Handlers are called after a successful mode switch. The field is changed only through the
	/// compare-exchange loops below.
	/// </summary>
	private static System.EventHandler dataFolderChanged;
	private static string applicationDataPath;
	private static string localDataPath;
	private static bool usingLocalStorage = false;
	private static bool portableActive = false;

	public DataFolderManager() { }

	public static bool IsUsingLocalStorage() {
		return usingLocalStorage;
	}

	public static bool IsPortableActive() {
		return portableActive;
	}

	public static void AddChangedHandler(System.EventHandler value) {
		System.EventHandler handler2;
		var dataDirectoryChanged = dataFolderChanged;
		// Retries Delegate.Combine until no other thread has replaced the field between the read
		// and the exchange, so concurrent adds are not lost.
		do {
			handler2 = dataDirectoryChanged;
			System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(handler2, value);
			dataDirectoryChanged = System.Threading.Interlocked.CompareExchange(ref dataFolderChanged, value2, handler2);
		} while (dataDirectoryChanged != handler2);
	}

	public static void RemoveChangedHandler(System.EventHandler value) {
		System.EventHandler handler2;
		var dataDirectoryChanged = dataFolderChanged;
		do {
			handler2 = dataDirectoryChanged;
			System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(handler2, value);
			dataDirectoryChanged = System.Threading.Interlocked.CompareExchange(ref dataFolderChanged, value2, handler2);
		} while (dataDirectoryChanged != handler2);
	}

	public static string GetApplicationDataPath() {
		return applicationDataPath;
	}

	public static void SetApplicationDataPath(string value) {
		applicationDataPath = value;
	}

	public static string GetLocalDataPath() {
		return localDataPath;
	}

	public static void SetLocalDataPath(string value) {
		localDataPath = value;
	}

	private static void RaiseDataFolderChanged() {
		if (dataFolderChanged != null) {
			// Handlers get a null sender and empty arguments, so they must read the new paths from
			// the getters.
			dataFolderChanged(null, System.EventArgs.Empty);
		}
	}

	private static bool DetectPortableMode() {
		bool retVal = false;
		try {
			var portableFile = AppHelpers.GetExecutableDirectory();
			if (File.Exists(portableFile + StringDecoder.Decode(-870387799))) {
				retVal = true;
			}
		}
		catch (System.Exception e) {
			Logger.LogException(e);
		}

		if (retVal) {
			Logger.LogMessage(StringDecoder.Decode(-870413351));
		}
		else {
			Logger.LogMessage(StringDecoder.Decode(-870413321));
		}

		return retVal;
	}

	/// <summary>
	/// Returns true when the requested mode is already active or the switch fully succeeded. On
	/// failure, portableActive is put back to its previous value.
	/// </summary>
	public static bool SetPortableMode(bool disk) {
		var retVal = false;
		bool oldProgramDir = portableActive;

		try {
			if (portableActive && disk == true) {
				retVal = true;
			}
			else if (!portableActive && disk == false) {
				retVal = true;
			}
			else if (!portableActive && disk == true) {
				// The flag is set before saving so GetStoragePath and GetLogFolder already point
				// at the executable directory. It is reset if the directory is not writable or the
				// save fails.
				portableActive = true;
				usingLocalStorage = AppHelpers.IsDirectoryWritable();

				if (IsUsingLocalStorage() && GNconfig.Save()) { // save new ini
					retVal = true;
				}
				else {
					portableActive = false;
					retVal = false;
				}

				if (retVal) {
					Logger.Init(GetLogFolder(), StringDecoder.Decode(-870389042), StringDecoder.Decode(-870389019));
					RaiseDataFolderChanged();
				}
			}
			else if (portableActive && disk == false) {
				portableActive = false;

				// Leaving portable mode rebuilds the per-user paths, saves, then deletes the
				// marker file that DetectPortableMode checks for. If any step fails, the mode goes
				// back to portable.
				if (InitializeUserFolders()) {
					if (GNconfig.Save()) { // save new ini
						try {
							File.Delete(AppHelpers.GetExecutableDirectory() + StringDecoder.Decode(-870387799));
							retVal = true;
						}
						catch (System.Exception e) {
							Logger.LogException(e);
						}
					}
				}

				if (!retVal) {
					portableActive = true;
					retVal = false;
				}
				else {
					Logger.Init(GetLogFolder(), StringDecoder.Decode(-870389042), StringDecoder.Decode(-870389019));
					RaiseDataFolderChanged();
				}
			}
		}
		catch (System.Exception e) {
			Logger.LogError(StringDecoder.Decode(-870414319));
			Logger.LogException(e);
		}
		// Logs the requested mode, the previous state and the resulting state, whether or not the
		// switch worked.
		Logger.LogMessage(StringDecoder.Decode(-870414288) + disk +
		StringDecoder.Decode(-870414290) + oldProgramDir +
		StringDecoder.Decode(-870414252) + portableActive);

		return retVal;
	}

	public static bool Initialize() {
		var retVal = true;
		usingLocalStorage = AppHelpers.IsDirectoryWritable();
		portableActive = DetectPortableMode();

		// Per-user folders are resolved only outside portable mode. In portable mode the getters
		// use the executable directory instead.
		if (!portableActive) {
			retVal = InitializeUserFolders();
		}

		// Runs after the mode is known because GetSettingsFolder depends on it. Its failures are
		// only logged and do not change the return value.
		EnsureSettingsFolder();
		return retVal;
	}

	public static string GetStoragePath() {
		if (IsPortableActive()) {
			return AppHelpers.GetExecutableDirectory();
		}
		return GetApplicationDataPath();
	}

	/// <summary>
	/// Unlike GetStoragePath, logs outside portable mode always go to the local data path, even
	/// when settings use the roaming one.
	/// </summary>
	public static string GetLogFolder() {
		if (IsPortableActive()) {
			return AppHelpers.GetExecutableDirectory();
		}
		return GetLocalDataPath();
	}

	public static string GetSettingsFolder() {
		return Path.Combine(GetStoragePath(), StringDecoder.Decode(-870414269));
	}

	private static void EnsureSettingsFolder() {
		try {
			var phDir = GetSettingsFolder();
			if (!Directory.Exists(phDir)) {
				Directory.CreateDirectory(phDir);
			}
		}
		catch (System.Exception ex) {
			Logger.LogException(ex);
		}
	}

	/// <summary>
	/// Builds the roaming and local application data paths. The suffix is appended only when
	/// missing, so it is never doubled, and then the same subfolder name is added to each.
	/// </summary>
	private static bool InitializeUserFolders() {
		var retVal = false;
		var strApplicationDataDirectoryName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData); // same as CSIDL_APPDATA
		if (!strApplicationDataDirectoryName.EndsWith(StringDecoder.Decode(-870391215))) {
			strApplicationDataDirectoryName += StringDecoder.Decode(-870391215);
		}
		strApplicationDataDirectoryName += StringDecoder.Decode(-870414218);

		var strLocalApplicationDataDirectoryName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData); // same as CSIDL_LOCAL_APPDATA
		if (!strLocalApplicationDataDirectoryName.EndsWith(StringDecoder.Decode(-870391215))) {
			strLocalApplicationDataDirectoryName += StringDecoder.Decode(-870391215);
		}
		strLocalApplicationDataDirectoryName += StringDecoder.Decode(-870414218);

		try {
			var hasNewDir = false;
			if (File.Exists(Path.Combine(strLocalApplicationDataDirectoryName, StringDecoder.Decode(-870387799)))) {
				hasNewDir = true;
			}

			// If the local folder already holds the marker file, settings use the local folder.
			// Otherwise they stay in the roaming folder.
			if (hasNewDir) {
				SetApplicationDataPath(strLocalApplicationDataDirectoryName);
			}
			else {
				SetApplicationDataPath(strApplicationDataDirectoryName);
			}

			// we need to create it beforehand so the logger can work
			SetLocalDataPath(strLocalApplicationDataDirectoryName);
			if (!Directory.Exists(strLocalApplicationDataDirectoryName)) {
				Directory.CreateDirectory(strLocalApplicationDataDirectoryName);
			}

			// make sure the old ApplicationData dir exists for migration purposes
			if (!Directory.Exists(strApplicationDataDirectoryName)) {
				Directory.CreateDirectory(strApplicationDataDirectoryName);
			}

			retVal = true;
		}
		catch (System.Exception e) {
			MessageDialogs.ccx(e);
			Logger.WriteEventLog(e.ToString());
		}

		return retVal;
	}
}
