/*
 * Defines a message pair: the request sends task_id, item_id and num, and the response returns
 * error_code, task_id, status and end_time. Every field is a long with a presence bit in has_field
 * that its setter turns on. decode reads tags until read_tag returns -1 and routes each known tag
 * to its setter, and encode writes only flagged fields in ascending tag order. task_id is tag 0 in
 * the request but tag 1 in the response, so the two classes' tags do not line up.
 */
using Sproto;
namespace SprotoType
{
	public class req_recive_time_task_reward 
	{
		public req_recive_time_task_reward()
		{
		}
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Three request tags: task_id 0, item_id 1, num 2.
			/// </summary>
			private static int max_field_count = 3;
			enum fields {
				task_id = 0,
				item_id = 1,
				num = 2,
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
					has_field.set_field((int)fields.task_id, true);
					_task_id = value;
				}
			}
			public bool HasTask_id{
				get{ return has_field.has_field((int)fields.task_id); }
			}
			long _item_id;
			public long item_id
			{
				get{ return _item_id;}
				set{
					has_field.set_field((int)fields.item_id, true);
					_item_id = value;
				}
			}
			public bool HasItem_id{
				get{ return has_field.has_field((int)fields.item_id); }
			}
			/// <summary>
			/// An unset num is not encoded; setting it to 0 does send a 0.
			/// </summary>
			long _num;
			public long num
			{
				get{ return _num;}
				set{
					has_field.set_field((int)fields.num, true);
					_num = value;
				}
			}
			public bool HasNum{
				get{ return has_field.has_field((int)fields.num); }
			}

			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.task_id:
						task_id = deserialize.read_integer ();
						break;
					case fields.item_id:
						item_id = deserialize.read_integer ();
						break;
					case fields.num:
						num = deserialize.read_integer ();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Example: with task_id=4, item_id=11 and num=2 all set, tags 0, 1 and 2 are written
			/// in that order.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (this.has_field.has_field ((int)fields.task_id)) {
					this.serialize.write_integer (this.task_id, (int)fields.task_id);
				}
				if (this.has_field.has_field ((int)fields.item_id)) {
					this.serialize.write_integer (this.item_id, (int)fields.item_id);
				}
				if (this.has_field.has_field ((int)fields.num)) {
					this.serialize.write_integer (this.num, (int)fields.num);
				}
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			/// <summary>
			/// Four response tags: error_code 0, task_id 1, status 2, end_time 3.
			/// </summary>
			private static int max_field_count = 4;
			enum fields {
				error_code = 0,
				task_id = 1,
				status = 2,
				end_time = 3,
			}
			public response() : base(max_field_count)
			{
			}
			/// <summary>
			/// Decodes immediately; fields absent from the buffer keep 0 with their Has flags
			/// false.
			/// </summary>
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
			long _task_id;
			public long task_id
			{
				get{ return _task_id;}
				set{
					has_field.set_field((int)fields.task_id, true);
					_task_id = value;
				}
			}
			public bool HasTask_id{
				get{ return has_field.has_field((int)fields.task_id); }
			}
			/// <summary>
			/// Read with read_integer like every field here, so it holds a long; HasStatus shows
			/// whether it arrived.
			/// </summary>
			long _status;
			public long status
			{
				get{ return _status;}
				set{
					has_field.set_field((int)fields.status, true);
					_status = value;
				}
			}
			public bool HasStatus{
				get{ return has_field.has_field((int)fields.status); }
			}
			/// <summary>
			/// end_time is carried as a raw long; this class does no time conversion.
			/// </summary>
			long _end_time;
			public long end_time
			{
				get{ return _end_time;}
				set{
					has_field.set_field((int)fields.end_time, true);
					_end_time = value;
				}
			}
			public bool HasEnd_time{
				get{ return has_field.has_field((int)fields.end_time); }
			}

			protected override void decode ()
			{
				int tag = -1;
				// Unknown tags go to read_unknow_data, and a tag seen twice overwrites the first
				// value.
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.error_code:
						error_code = deserialize.read_integer ();
						break;
					case fields.task_id:
						task_id = deserialize.read_integer ();
						break;
					case fields.status:
						status = deserialize.read_integer ();
						break;
					case fields.end_time:
						end_time = deserialize.read_integer ();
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
				if (this.has_field.has_field ((int)fields.task_id)) {
					this.serialize.write_integer (this.task_id, (int)fields.task_id);
				}
				if (this.has_field.has_field ((int)fields.status)) {
					this.serialize.write_integer (this.status, (int)fields.status);
				}
				// Sent only if HasEnd_time is true, so a response built without it omits tag 3.
				if (this.has_field.has_field ((int)fields.end_time)) {
					this.serialize.write_integer (this.end_time, (int)fields.end_time);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
