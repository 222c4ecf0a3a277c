/*
 * Server test push (tag 2 of the server table). It carries no field that the client reads.
 */
using Sproto;

namespace SprotoType
{
	public class s2c_test
	{
		public s2c_test() { }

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
	}
}
