/*
 * Asks for the player's own place in a ranking. The request sends rank_type at tag 0. The response
 * answers with error_code, score (a string, as the rank rows carry it) and user_rank; the rows
 * themselves follow as send_rank_data pushes.
 */
using Sproto;

namespace SprotoType
{
	public class req_rank_info
	{
		public req_rank_info() { }

		public class request : SprotoTypeBase
		{
			/// <summary>
			/// There is one field, rank_type, an integer at tag 0.
			/// </summary>
			private static int max_field_count = 1;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						// rank_type is read into a long through read_integer, which also sets its
						// has_field flag.
						this.rank_type = deserialize.read_integer ();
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
				// The flag, not the value, decides what is written: a request whose rank_type was
				// never set encodes an empty message, while rank_type = 0 still writes tag 0.
				if (has_field.has_field (0)) {
					this.serialize.write_integer (this.rank_type, 0);
				}
				return this.serialize.close();
			}
			long _rank_type;
			public long rank_type {
				get { return this._rank_type;}
				set { this.has_field.set_field(0, true); this._rank_type = value; }
			}
			public bool HasRank_type {
				get { return this.has_field.has_field (0); }
			}
		}
		public class response : SprotoTypeBase
		{
			/// <summary>
			/// There are three fields: error_code and user_rank as integers at tags 0 and 2, and
			/// score as a string at tag 1.
			/// </summary>
			private static int max_field_count = 3;
			public response() : base(max_field_count) { }
			public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						this.error_code = deserialize.read_integer ();
						break;
					case 1:
						// score stays text, so a caller that needs a number must parse it.
						this.score = deserialize.read_string ();
						break;
					case 2:
						this.user_rank = deserialize.read_integer ();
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
				if (has_field.has_field (1)) {
					this.serialize.write_string (this.score, 1);
				}
				// user_rank is written last, after error_code and score, in tag order; any field
				// never assigned is left out.
				if (has_field.has_field (2)) {
					this.serialize.write_integer (this.user_rank, 2);
				}
				return this.serialize.close();
			}
			long _error_code;
			string _score;
			long _user_rank;
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			public string score {
				get { return this._score;}
				set { this.has_field.set_field(1, true); this._score = value; }
			}
			public bool HasScore {
				get { return this.has_field.has_field (1); }
			}
			public long user_rank {
				get { return this._user_rank;}
				set { this.has_field.set_field(2, true); this._user_rank = value; }
			}
			/// <summary>
			/// HasUser_rank separates a rank of 0 that was sent from no rank sent at all, since
			/// user_rank reads 0 in both cases.
			/// </summary>
			public bool HasUser_rank {
				get { return this.has_field.has_field (2); }
			}
		}
	}
}
