/*
 * Serves a picture of a random numeric code drawn over random lines and dots. It stores the code
 * in the session under the requested ID and then ends the response.
 */
using System;
using System.Security.Cryptography;
using Galbenia.Web.Script.UI;


namespace Galbenia.Web.UI {
	/// <summary>
	/// 生产验证码图片。
	/// </summary>
	public class VerificationCode : Galbenia.Web.Script.BinaryContent {
		/// <summary>
		/// 初始化BinaryContent。
		/// </summary>
		public override void Initialize() {
			base.Initialize();

			// ID is required. It names the session slot that receives the code.
			string id = Request.QueryString["ID"];
			if(String.IsNullOrEmpty(id)) {
				throw new ArgumentException("ID");
			}

			int len = 0;
			string lenstr = Request.QueryString["Len"];
			if(!String.IsNullOrEmpty(lenstr)) {
				Int32.TryParse(lenstr, out len);
			}

			// A missing, unparsable, zero or negative Len falls back to four digits.
			if(len <= 0)
				len = 4;
			string code = GenCode(len);
			
			// Eleven pixels of width per digit. For example, Len=4 gives a 44×21 bitmap.
			System.Drawing.Bitmap img = new System.Drawing.Bitmap(len * 11, 21);
			System.Drawing.Graphics gra = System.Drawing.Graphics.FromImage(img);
			try {
				Random r = new Random( DateTime.Now.Millisecond );
				gra.Clear(System.Drawing.Color.White);
				for (int i = 0; i < 8; i++) {
					int x = r.Next(img.Width);
					int y = r.Next(img.Height);
					int mx = r.Next(img.Width);
					int my = r.Next(img.Height);
					gra.DrawLine(new System.Drawing.Pen(System.Drawing.Color.FromArgb(r.Next())), x, y, mx, my);
				}
				gra.DrawString(code, new System.Drawing.Font("Arial", 12f), new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), System.Drawing.Color.Blue, System.Drawing.Color.Red, 1.2f), 2f, 2f);
				for (int i = 0; i < 32; i++) {
					int x=r.Next(img.Width);
					int y = r.Next(img.Height);
					img.SetPixel(x, y, System.Drawing.Color.FromArgb(r.Next()));
				}

				System.Web.HttpResponse response = Response;
				response.Clear();
				System.IO.MemoryStream ms = new System.IO.MemoryStream();
				// SL=true returns PNG. Any other value, or none, returns GIF.
				if(Request.QueryString["SL"] == "true") {
					img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
					response.ContentType = "image/x-png";
				}
				else {
					img.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
					response.ContentType = "image/gif";
				}
				response.BinaryWrite(ms.ToArray());

				// The code is saved only after the image is written, and End then stops further
				// output.
				Galbenia.Web.Script.UI.VerificationCode.SetLastValue(Session, id, code);
				End();
			}
			finally {
				gra.Dispose();
				img.Dispose();
			}
		}


		/// <summary>
		/// Bytes of 250 or more are drawn again, so 0–249 holds each digit exactly 25 times and
		/// every digit is equally likely.
		/// </summary>
		private static string GenCode(int length) {
			string code = String.Empty;
			using(RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider()) {
				byte[] buffer = new byte[1];
				for(int i = 0; i < length; i++) {
					do {
						rng.GetBytes(buffer);
					} while(buffer[0] >= 250);
					code += (buffer[0] % 10).ToString();
				}
			}
			return code;
		}
	}
}
