/*
 * Queues log records and sends each one as a GET request with escaped query parameters, from a
 * single persistent instance. The first instance to wake becomes the static timer and survives
 * scene loads. Its Update starts SendCoroutine whenever records are waiting. The coroutine swaps
 * the queue for a new list, so records pushed while sending wait for the next round. Each request
 * carries the three text fields, the launch time, the record's capture time and a running counter.
 */
using System;
using System.Collections;
using UnityEngine;

public class WWWTimer : MonoBehaviour {
	public class APIArgument {
		public string time;
		public string g1;
		public string g2;
		public string g3;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="g1">Game category information.</param>
		/// <param name="g2">Classification</param>
		/// <param name="g3">Exception handling</param>
		public APIArgument(string g1, string g2, string g3) {
			Construction(g1, g2, g3);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="g3">Exception handling</param>
		public APIArgument(string g3) {
			Construction(null, null, g3);
		}

		private void Construction(string g1, string g2, string g3) {
			this.time = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");
			this.g1 = g1;
			this.g2 = g2;
			// g3 must not be null. A value longer than 512 characters is cut to its first 512
			// followed by "...".
			this.g3 = ((512 < g3.Length) ? g3.Substring(0, 512) + "..." : g3);

			WWWTimer.OutputLogNormal("WWWTImerArgument Constructor Value : [time]" + time + " [g1]" + this.g1 + " [g2]" + this.g2 + " [g3]" + this.g3);
		}
	}

	private static WWWTimer timer;

	private System.Collections.Generic.List<APIArgument> records;
	private DateTime launchTime;

	private bool only;

	private int counter;

	private Coroutine sendCoroutine;

	private float m_outerWait;

	private void Awake() {
		// Only the first instance claims the static slot. Later instances return early from Start
		// and Update.
		if (timer == null) {
			timer = this;

			this.only = false;
			this.counter = 0;

			this.launchTime = DateTime.Now;

			m_outerWait = 0f;
		}
	}

	private void Start() {
		if (timer == this) {
			// Keeps the timer alive across scene loads. Acquire then creates the queue before the
			// first Update.
			DontDestroyOnLoad(this);
			Acquire();
		}
	}

	private void Update() {
		if (timer != this)
			return;

		if (0 < records.Count) {
			if (sendCoroutine == null) {
				this.sendCoroutine = StartCoroutine(SendCoroutine());
			}

			// Grows every frame that records are waiting. After 150 seconds the coroutine is
			// stopped and cleared, so the next frame starts a fresh one.
			this.m_outerWait += Time.deltaTime;

			if (150f < this.m_outerWait) {
				OutputLogNormal("WWWTimer::Update() Coroutine TimeOut.");
				StopCoroutine(sendCoroutine);
				this.sendCoroutine = null;
				this.m_outerWait = 0f;
			}
		}
	}

	public void Push(APIArgument argument) {
		Acquire();
		this.records.Add(argument);
	}

	public void Send() {
	}

	public IEnumerator SendCoroutine() {
		float wait = 0f;
		Acquire();
		// Swaps the queue out so records pushed during sending go to the new list.
		System.Collections.Generic.List<APIArgument> sendRecords = records;
		records = new System.Collections.Generic.List<APIArgument>();

		for (int i = 0; i < sendRecords.Count; i++) {
			APIArgument record = sendRecords[i];
			string apistring = string.Empty;

			// A null g1 is replaced with the device's operating-system description.
			record.g1 = (record.g1 == null) ? SystemInfo.operatingSystem : record.g1;

			// The first parameter gets "?" and each later one "&". With g2 null, the query reads
			// ?g1=..&g3=..&g4=..&g5=..&g6=..
			apistring += (record.g1 != null) ? ((string.IsNullOrEmpty(apistring)) ? "?" : "&") : string.Empty;
			apistring += (record.g1 != null) ? "g1=" + WWW.EscapeURL(record.g1) : string.Empty;

			apistring += (record.g2 != null) ? ((string.IsNullOrEmpty(apistring)) ? "?" : "&") : string.Empty;
			apistring += (record.g2 != null) ? "g2=" + WWW.EscapeURL(record.g2) : string.Empty;

			apistring += (record.g3 != null) ? ((string.IsNullOrEmpty(apistring)) ? "?" : "&") : string.Empty;
			apistring += (record.g3 != null) ? "g3=" + WWW.EscapeURL(record.g3) : string.Empty;

			apistring += (string.IsNullOrEmpty(apistring)) ? "?" : "&";
			apistring += "g4=" + WWW.EscapeURL(launchTime.ToString("yyMMddHHmmssfff"));

			apistring += (string.IsNullOrEmpty(apistring)) ? "?" : "&";
			apistring += (record.time != null) ? "g5=" + WWW.EscapeURL(record.time) : string.Empty;

			apistring += (string.IsNullOrEmpty(apistring)) ? "?" : "&";
			apistring += "g6=" + WWW.EscapeURL(counter.ToString());

			string urlString = "https://log.example/gl07" + apistring;

			OutputLogNormal("WWWTimer::Send() Sending Counter : " + counter.ToString() + " Records : " + i.ToString() + " / " + sendRecords.Count.ToString());
			// The counter rises once per attempted request and is never reset, so g6 numbers
			// requests across batches.
			counter++;

			var www = new WWW(urlString);

			// wait is shared by the whole batch, so the 90-second limit covers all its requests
			// together. On timeout the coroutine ends with sendCoroutine still set, and Update's
			// 150-second check later clears it.
			while (www.isDone != true) {
				wait += Time.deltaTime;

				if (90f < wait) {
					OutputLogNormal("WWWTimer::Send() TimeOut. Records : " + i.ToString() + " / " + sendRecords.Count.ToString());
					yield break;
				}

				yield return (null);
			}
		}

		sendRecords.Clear();
		this.sendCoroutine = null;
		this.m_outerWait = 0f;
		OutputLogNormal("WWWTimer::Send() Finish.");
	}

	private void Acquire() {
		if (this.records == null)
			this.records = new System.Collections.Generic.List<APIArgument>();
	}

	// タイマー動作確認用の呼出し
	// ※通常、ここからのみのタイマー動作は認めない
	static public void CalledOnly() {
		if (timer != null) {
			timer.only = true;
		}
	}
	/// <summary>
	/// Returns true when no timer exists.
	/// </summary>
	static public bool GetOnly() {
		if (timer != null) {
			return timer.only;
		}
		return true;
	}

	static public void PushStatic(APIArgument argument) {
		// Unity's object truth test also skips a destroyed timer.
		if (timer) {
			timer.Push(argument);
		}
	}

	static public WWWTimer GetTimer() {
		if(timer == null) {
			Debug.LogError("Not Init WWWtimer");
		}
		return timer;
	}

	static public void OutputLogNormal(string in_message) {
	}
}
