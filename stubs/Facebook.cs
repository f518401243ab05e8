// Stand-in for Facebook's SDK for Unity (Facebook.Unity), a sign-in and posting service that can't be
// had here: a plain replacement. Init completes at once, a login succeeds unless a test asks it to be
// cancelled, and a post is logged (path, message, photo bytes) and answered without error while
// logged in.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result);
	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult { string Error { get; } }
	public interface ILoginResult : IResult { }
	public interface IGraphResult : IResult { }
	class Result : ILoginResult, IGraphResult
	{
		public string Error { get; set; }
		public override string ToString() { return "Result(Error: " + (Error ?? "none") + ")"; }
	}

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }
		/// <summary>Set by a test: the next login is cancelled by the user.</summary>
		public static bool cancelNextLogin;

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
		{
			if (onInitComplete != null) onInitComplete();
		}
		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			IsLoggedIn = !cancelNextLogin;
			cancelNextLogin = false;
			Debug.Log("FB login: " + (IsLoggedIn ? "logged in with " + string.Join(",", permissions) : "cancelled"));
			callback(new Result());
		}
		public static void LogOut() { IsLoggedIn = false; }
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
		{
			if (!IsLoggedIn) { callback(new Result { Error = "not logged in" }); return; }
			string message = formData.fields.ContainsKey("message") ? formData.fields["message"] : string.Empty;
			int bytes = formData.data.ContainsKey("photo") ? formData.data["photo"].Length : 0;
			Debug.Log("FB.API " + method + " " + query + " message: " + message + " photo: " + bytes + " bytes");
			callback(new Result());
		}
	}
}
