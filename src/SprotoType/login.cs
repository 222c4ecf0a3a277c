/*
 * Carries the login exchange. The request sends account_type, openid, token, device_info (JSON of
 * DeviceInfo), appver and extra (JSON) as strings at tags 0 to 5. The response answers with
 * error_code, openid, token and user_info, the JSON that PlayerModel.SetUserData reads.
 */
using Sproto;

namespace SprotoType
{
	public class login
	{
		public login() { }

		public class request : SprotoTypeBase
		{
			/// <summary>
			/// There are six fields, tags 0 to 5, in the order of the cases in decode and encode.
			/// </summary>
			private static int max_field_count = 6;
			public request() : base(max_field_count) { }
			/// <summary>
			/// decode runs inside this constructor, so the properties and their Has flags are
			/// filled when it returns.
			/// </summary>
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				// Each tag read goes through the matching property setter, which also sets its
				// has_field flag; if a tag appears twice, the later value wins.
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						this.account_type = deserialize.read_string ();
						break;
					case 1:
						this.openid = deserialize.read_string ();
						break;
					case 2:
						this.token = deserialize.read_string ();
						break;
					case 3:
						this.device_info = deserialize.read_string ();
						break;
					case 4:
						this.appver = deserialize.read_string ();
						break;
					case 5:
						this.extra = deserialize.read_string ();
						break;
					// Tags above 5 are drained with read_unknow_data, so the loop keeps its place
					// in the stream and reaches the next tag.
					default:
						deserialize.read_unknow_data();
						break;
					}
				}
			}

			public override int encode(SprotoStream stream)
			{
				this.serialize.open(stream);
				// Fields are written in tag order, and only those whose setter has run; a request
				// with only openid and token assigned encodes tags 1 and 2 and nothing else.
				if (has_field.has_field (0)) {
					this.serialize.write_string (this.account_type, 0);
				}
				if (has_field.has_field (1)) {
					this.serialize.write_string (this.openid, 1);
				}
				if (has_field.has_field (2)) {
					this.serialize.write_string (this.token, 2);
				}
				if (has_field.has_field (3)) {
					this.serialize.write_string (this.device_info, 3);
				}
				if (has_field.has_field (4)) {
					this.serialize.write_string (this.appver, 4);
				}
				if (has_field.has_field (5)) {
					this.serialize.write_string (this.extra, 5);
				}
				return this.serialize.close();
			}
			/// <summary>
			/// These backing fields only hold values. Encode goes by the has_field flags that the
			/// property setters set, so a value stored here directly, without its setter, would not
			/// be written.
			/// </summary>
			string _account_type;
			string _openid;
			string _token;
			string _device_info;
			string _appver;
			string _extra;
			public string account_type {
				get { return this._account_type;}
				set { this.has_field.set_field(0, true); this._account_type = value; }
			}
			public bool HasAccount_type {
				get { return this.has_field.has_field (0); }
			}
			public string openid {
				get { return this._openid;}
				set { this.has_field.set_field(1, true); this._openid = value; }
			}
			public bool HasOpenid {
				get { return this.has_field.has_field (1); }
			}
			public string token {
				get { return this._token;}
				set { this.has_field.set_field(2, true); this._token = value; }
			}
			public bool HasToken {
				get { return this.has_field.has_field (2); }
			}
			public string device_info {
				get { return this._device_info;}
				set { this.has_field.set_field(3, true); this._device_info = value; }
			}
			public bool HasDevice_info {
				get { return this.has_field.has_field (3); }
			}
			public string appver {
				get { return this._appver;}
				set { this.has_field.set_field(4, true); this._appver = value; }
			}
			public bool HasAppver {
				get { return this.has_field.has_field (4); }
			}
			public string extra {
				get { return this._extra;}
				set { this.has_field.set_field(5, true); this._extra = value; }
			}
			public bool HasExtra {
				get { return this.has_field.has_field (5); }
			}
		}
		public class response : SprotoTypeBase
		{
			/// <summary>
			/// There are four fields: error_code, an integer at tag 0, then openid, token and
			/// user_info as strings at tags 1 to 3.
			/// </summary>
			private static int max_field_count = 4;
			public response() : base(max_field_count) { }
			public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						// Tag 0 is the only one read with read_integer; the other three tags use
						// read_string.
						this.error_code = deserialize.read_integer ();
						break;
					case 1:
						this.openid = deserialize.read_string ();
						break;
					case 2:
						this.token = deserialize.read_string ();
						break;
					case 3:
						this.user_info = deserialize.read_string ();
						break;
					default:
						deserialize.read_unknow_data();
						break;
					}
				}
			}

			public override int encode(SprotoStream stream)
			{
				this.serialize.open(stream);
				// As in the request, only fields assigned through a property are written, in tag
				// order 0 to 3.
				if (has_field.has_field (0)) {
					this.serialize.write_integer (this.error_code, 0);
				}
				if (has_field.has_field (1)) {
					this.serialize.write_string (this.openid, 1);
				}
				if (has_field.has_field (2)) {
					this.serialize.write_string (this.token, 2);
				}
				if (has_field.has_field (3)) {
					this.serialize.write_string (this.user_info, 3);
				}
				return this.serialize.close();
			}
			long _error_code;
			string _openid;
			string _token;
			string _user_info;
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			/// <summary>
			/// HasError_code tells a response that carried error_code apart from one that lacks it;
			/// both read back 0 from the long.
			/// </summary>
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			public string openid {
				get { return this._openid;}
				set { this.has_field.set_field(1, true); this._openid = value; }
			}
			public bool HasOpenid {
				get { return this.has_field.has_field (1); }
			}
			public string token {
				get { return this._token;}
				set { this.has_field.set_field(2, true); this._token = value; }
			}
			public bool HasToken {
				get { return this.has_field.has_field (2); }
			}
			/// <summary>
			/// user_info is kept as raw text; nothing in this class parses it.
			/// </summary>
			public string user_info {
				get { return this._user_info;}
				set { this.has_field.set_field(3, true); this._user_info = value; }
			}
			public bool HasUser_info {
				get { return this.has_field.has_field (3); }
			}
		}
	}
}
