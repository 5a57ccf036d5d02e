// Stand-in for the game's server: an HTTP listener on 127.0.0.1 answering sign/sign (version check) and coupon/coupon (codes from a setting, two by default).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class GameServer
{
	// Settings the host sets.
	public static int MinVersion = 0;
	public static string MarketURL = "";
	public static List<DefineStruct.couponObject> Coupons = new List<DefineStruct.couponObject>
	{
		new DefineStruct.couponObject { strCouponText = "HEROGOLD", ProductType = DefineEnum.CouponProductType.Gold, ProductCount = 5000 },
		new DefineStruct.couponObject { strCouponText = "HEROGEMS", ProductType = DefineEnum.CouponProductType.MagicStone, ProductCount = 50 },
	};

	HttpListener m_Listener;
	public string Url;

	// prefix like "http://127.0.0.1:PORT/"; port 0 picks a free port.
	public void Start(string prefix = "http://127.0.0.1:0/")
	{
		Uri uri = new Uri(prefix);
		int port = uri.Port;
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Url = "http://127.0.0.1:" + port + "/";
		m_Listener = new HttpListener();
		m_Listener.Prefixes.Add(Url);
		m_Listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		m_Listener.Close();
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = m_Listener.GetContext(); }
			catch (Exception) { return; }

			string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
			string path = ctx.Request.Url.AbsolutePath;
			string answer = null;
			if (path.EndsWith("/sign/sign"))
				answer = Sign(JsonMapper.ToObject(body));
			else if (path.EndsWith("/coupon/coupon"))
				answer = Coupon(JsonMapper.ToObject(body));

			if (answer == null)
				ctx.Response.StatusCode = 404;
			byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "");
			ctx.Response.ContentType = "text/json";
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}
	}

	static string Sign(JsonData request)
	{
		JsonData answer = new JsonData();
		answer["result"] = 0;
		if (int.Parse(request["AppVersion"].ToString()) < MinVersion)
		{
			answer["result"] = 1;
			answer["marketURL"] = MarketURL;
		}
		return answer.ToJson();
	}

	static string Coupon(JsonData request)
	{
		JsonData answer = new JsonData();
		answer["result"] = 1;
		string code = request["coupon"].ToString();
		foreach (DefineStruct.couponObject coupon in Coupons)
			if (coupon.strCouponText == code)
			{
				answer["result"] = 0;
				answer["type"] = (int)coupon.ProductType;
				answer["count"] = coupon.ProductCount;
				break;
			}
		return answer.ToJson();
	}
}
