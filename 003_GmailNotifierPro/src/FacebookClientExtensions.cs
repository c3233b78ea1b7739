/*
 * Adds two FacebookClient helpers that send a GET to the same endpoint with one parameter, either
 * a single string or an id array.
 */
using Facebook;

internal static class FacebookClientExtensions {
	public static JsonObject GetJsonObject(this FacebookClient fc, string me) {
		var parameters = new System.Collections.Generic.Dictionary<string, object> { [StringDecoder.Decode(-870396564)] = me };
		// The as cast yields null when the response is not a JsonObject.
		return fc.Get(StringDecoder.Decode(-870396524), parameters) as JsonObject;
	}

	public static JsonObject GetJsonObjects(this FacebookClient fc, string[] ids) {
		var parameters = new System.Collections.Generic.Dictionary<string, object> { [StringDecoder.Decode(-870396564)] = ids };
		return fc.Get(StringDecoder.Decode(-870396524), parameters) as JsonObject;
	}
}
