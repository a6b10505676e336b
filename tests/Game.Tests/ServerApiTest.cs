// The server API through RequestController and WebConnector, its error paths, and the receipt post.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ServerApiTest
{
	/// <summary>
	/// Starts the GetUserInfo coroutine and returns at once, so callers poll finished through
	/// Player.WaitFor.
	/// </summary>
	static RequestController Send(Dictionary<string, string> header)
	{
		RequestController request = RequestController.Create(Api.RequestApi.GetUserInfo);
		request.StartCoroutine(request.SendRequest(header));
		return request;
	}

	[Fact]
	public void GetUserInfoSucceedsFailsAndRefusesASecondRequest()
	{
		new Player();
		RequestController first = Send(Api.GenerateHeader());
		// While the first request is still running, later ones fail at once with ErrorType.Exit,
		// before any wait.
		RequestController second = Send(Api.GenerateHeader());
		Assert.True(second.error);
		Assert.Equal(RequestController.ErrorType.Exit, second.errorType);
		// The refused call leaves the first one in flight, so a third is refused too.
		Assert.Equal(RequestController.ErrorType.Exit, Send(Api.GenerateHeader()).errorType);
		Player.WaitFor(() => first.finished);
		Assert.False(first.error);
		// A successful reply carries failed "0" and a non-empty user_id.
		Assert.Equal("0", first.apiResult["failed"].ToString());
		Assert.False(string.IsNullOrEmpty(first.apiResult["user_id"].ToString()));

		// An empty header has no uuid, so the server's answer maps to ApiFailed with UndefinedUuId
		// and error code "3".
		RequestController noUuid = Send(new Dictionary<string, string>());
		Player.WaitFor(() => noUuid.finished);
		Assert.Equal(RequestController.ErrorType.ApiFailed, noUuid.errorType);
		Assert.Equal(Api.FailedCode.UndefinedUuId, noUuid.apiFailedCode);
		Assert.Equal("3", noUuid.errorCode);
	}

	[Fact]
	public void UnreachableServerIsATimeOut()
	{
		var player = new Player();
		// The proxy points at an unreachable loopback port. Restart comes after setting it, and
		// the request then ends as a TimeOut with code "500".
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		player.Restart();
		RequestController request = Send(Api.GenerateHeader());
		Player.WaitFor(() => request.finished);
		Assert.True(request.error);
		Assert.Equal(RequestController.ErrorType.TimeOut, request.errorType);
		Assert.Equal("500", request.errorCode);

		// A failed receipt post with no error callback ends there, and its caller goes on.
		var network = new GameObject("NetworkManager").AddComponent<NetworkManager>();
		bool answered = false, ended = false;
		// PostThen sets ended only after the post's coroutine has finished, so the test can see
		// that the callback never ran.
		network.StartCoroutine(PostThen(network.PostShopPayment("receipt", res => answered = true), () => ended = true));
		Player.WaitFor(() => ended);
		Assert.False(answered);
	}

	/// <summary>
	/// Runs the given coroutine to its end, then calls the action.
	/// </summary>
	static IEnumerator PostThen(IEnumerator post, Action then)
	{
		yield return post;
		then();
	}

	[Fact]
	public void ReceiptPostGetsTheServersAnswer()
	{
		new Player();
		var network = new GameObject("NetworkManager").AddComponent<NetworkManager>();
		ResponseShopPaymentData answer = null;
		network.StartCoroutine(network.PostShopPayment("receipt", res => answer = res));
		Player.WaitFor(() => answer != null);
		// The server's answer reaches the callback with status "500".
		Assert.Equal("500", answer.status);
	}
}
