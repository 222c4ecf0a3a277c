/*
 * Pairs an empty request and an empty response for tag 2 of the client table. Nothing in the
 * client fills or reads a field, so both sides only drain whatever tags arrive.
 */
using Sproto;

namespace SprotoType
{
	public class get
	{
		public get() { }

		public class request : SprotoTypeBase
		{
			private static int max_field_count = 0;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					deserialize.read_unknow_data();
				}
			}

			public override int encode(SprotoStream stream)
			{
				this.serialize.open(stream);
				return this.serialize.close();
			}
		}
		public class response : SprotoTypeBase
		{
			private static int max_field_count = 0;
			public response() : base(max_field_count) { }
			public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					deserialize.read_unknow_data();
				}
			}

			public override int encode(SprotoStream stream)
			{
				this.serialize.open(stream);
				return this.serialize.close();
			}
		}
	}
}
