// Stand-in for the native popups plug-in. The device's popup is the console: a popup prints its
// title, message and choices, reads the answer from the next line of standard input in the next
// frame and hands it to OnComplete (an unknown answer is CLOSED).
using System;
using UnityEngine;

public class MobileNativeDialog
{
	public event Action<MNDialogResult> OnComplete;
	string title;
	string message;

	public MobileNativeDialog(string title, string message) : this(title, message, "YES / NO")
	{
	}

	protected MobileNativeDialog(string title, string message, string choices)
	{
		this.title = title;
		this.message = message;
		if (choices != null)
			Show(choices);
	}

	protected void Show(string choices)
	{
		Console.WriteLine("[" + title + "] " + message + " (" + choices + ")");
		Engine.later.Add(Answer);
	}

	void Answer()
	{
		MNDialogResult result;
		if (!Enum.TryParse(Console.ReadLine(), true, out result))
			result = MNDialogResult.CLOSED;
		Answered(result);
		if (OnComplete != null)
			OnComplete(result);
	}

	protected virtual void Answered(MNDialogResult result)
	{
	}
}

/// <summary>
/// Shown by Start; RATED opens the store page.
/// </summary>
public class MobileNativeRateUs : MobileNativeDialog
{
	string appUrl;

	public MobileNativeRateUs(string title, string message) : base(title, message, null)
	{
	}

	public void SetAndroidAppUrl(string url)
	{
		appUrl = url;
	}

	public void Start()
	{
		Show("RATED / REMIND / DECLINED");
	}

	protected override void Answered(MNDialogResult result)
	{
		if (result == MNDialogResult.RATED && appUrl != null)
			Application.OpenURL(appUrl);
	}
}

public class MobileNativeMessage : MobileNativeDialog
{
	public MobileNativeMessage(string title, string message) : base(title, message, "OK")
	{
	}
}
