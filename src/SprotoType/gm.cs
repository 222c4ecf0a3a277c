/*
 * Carries a GM command. The request sends cmd, a string, at tag 0; the response answers with
 * error_code at tag 0.
 */
using Sproto;

namespace SprotoType
{
	public class gm
	{
		public gm() { }

		public class request : SprotoTypeBase
		{
			/// <summary>
			/// There is one field, cmd, at tag 0, and both constructors pass this count to the
			/// base.
			/// </summary>
			private static int max_field_count = 1;
			public request() : base(max_field_count) { }
			/// <summary>
			/// The buffer constructor decodes at once, so cmd is already filled when construction
			/// returns.
			/// </summary>
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				// read_tag gives -1 at the end of the message. Any tag other than 0 is passed over
				// with read_unknow_data, so an extra field is skipped rather than misread.
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						this.cmd = deserialize.read_string ();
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
				// cmd is written only if its setter has marked tag 0; a request whose cmd was
				// never assigned encodes an empty message.
				if (has_field.has_field (0)) {
					this.serialize.write_string (this.cmd, 0);
				}
				return this.serialize.close();
			}
			string _cmd;
			public string cmd {
				get { return this._cmd;}
				// The flag is set on every assignment, whatever the value, so HasCmd stays true
				// once cmd has been assigned.
				set { this.has_field.set_field(0, true); this._cmd = value; }
			}
			public bool HasCmd {
				get { return this.has_field.has_field (0); }
			}
		}
		public class response : SprotoTypeBase
		{
			private static int max_field_count = 1;
			public response() : base(max_field_count) { }
			public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						// error_code is read as an integer into a long; a message without tag 0
						// leaves it at 0 with HasError_code false.
						this.error_code = deserialize.read_integer ();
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
				if (has_field.has_field (0)) {
					this.serialize.write_integer (this.error_code, 0);
				}
				return this.serialize.close();
			}
			long _error_code;
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
		}
	}
}
