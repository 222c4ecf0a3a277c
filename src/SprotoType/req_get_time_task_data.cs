/*
 * Defines a request/response pair: a task_id goes out, and error_code plus a list of
 * time_task_data come back. Both classes follow the Sproto pattern: property setters record
 * presence in has_field, encode emits only present fields in ascending tag order, and the byte[]
 * constructors decode on construction. task_id is tag 0 in the request, while in the response tag
 * 0 is error_code and tag 1 is task_data, so the two enums are not interchangeable.
 */
using System.Collections.Generic;
using Sproto;
namespace SprotoType
{
	public class req_get_time_task_data 
	{
		public req_get_time_task_data()
		{
		}
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 1;
			enum fields {
				task_id = 0,
			}
			public request() : base(max_field_count)
			{
			}
			public request(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
			long _task_id;
			public long task_id
			{
				get{ return _task_id;}
				set{
					// Setting task_id, even to 0, makes encode send it; leaving it unset sends a
					// request with no fields.
					has_field.set_field((int)fields.task_id, true);
					_task_id = value;
				}
			}
			public bool HasTask_id{
				get{ return has_field.has_field((int)fields.task_id); }
			}

			protected override void decode ()
			{
				int tag = -1;
				// The loop ends when read_tag returns -1; unknown tags go to read_unknow_data so
				// decoding continues.
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.task_id:
						task_id = deserialize.read_integer ();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (this.has_field.has_field ((int)fields.task_id)) {
					this.serialize.write_integer (this.task_id, (int)fields.task_id);
				}
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			private static int max_field_count = 2;
			enum fields {
				error_code = 0,
				task_data = 1,
			}
			public response() : base(max_field_count)
			{
			}
			public response(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
			long _error_code;
			public long error_code
			{
				get{ return _error_code;}
				set{
					has_field.set_field((int)fields.error_code, true);
					_error_code = value;
				}
			}
			public bool HasError_code{
				get{ return has_field.has_field((int)fields.error_code); }
			}
			/// <summary>
			/// Defaults to null; read HasTask_data before iterating a decoded response.
			/// </summary>
			List<time_task_data> _task_data;
			public List<time_task_data> task_data
			{
				get{ return _task_data;}
				set{
					has_field.set_field((int)fields.task_data, true);
					_task_data = value;
				}
			}
			public bool HasTask_data{
				get{ return has_field.has_field((int)fields.task_data); }
			}

			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.error_code:
						error_code = deserialize.read_integer ();
						break;
					case fields.task_data:
						task_data = deserialize.read_obj_list <time_task_data>();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (this.has_field.has_field ((int)fields.error_code)) {
					this.serialize.write_integer (this.error_code, (int)fields.error_code);
				}
				// Example: error_code=5 with task_data unset encodes only tag 0, and the peer
				// decodes HasTask_data as false.
				if (this.has_field.has_field ((int)fields.task_data)) {
					this.serialize.write_obj <time_task_data>(this.task_data, (int)fields.task_data);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
