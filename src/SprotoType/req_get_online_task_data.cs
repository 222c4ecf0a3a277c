/*
 * Defines the message pair for a query with an empty request and a response carrying error_code at
 * tag 0, online_time at tag 1 and a list of online_task records at tag 2. The response's setters
 * mark presence, encode writes present fields in tag order, and the buffer constructors decode at
 * once through the setters.
 */
using Sproto;
using System.Collections.Generic;

namespace SprotoType
{
	public class req_get_online_task_data
	{
		public req_get_online_task_data ()
		{
		}

        /// <summary>
        /// Request with no fields.
        /// </summary>
        public class request : SprotoTypeBase
        {
            static int max_field_count = 0;
            
            public request() : base(max_field_count) {
            }

           
            public request(byte[] buffer) : base(max_field_count, buffer) {
                this.decode();
            }

            /// <summary>
            /// No tags are known, so each one read is skipped and nothing is stored.
            /// </summary>
            protected override void decode() {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }

            /// <summary>
            /// Writes no fields; returns whatever close reports.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                return this.serialize.close();
            }

        }

        /// <summary>
        /// Reply with three tags; the integer online_time sits between error_code and the task
        /// list.
        /// </summary>
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// Matches presence indices 0 to 2 used by this type's setters.
            /// </summary>
            static int max_field_count = 3;
            public response() : base(max_field_count) {
            }

           
            public response(byte[] buffer) : base(max_field_count, buffer) {
                this.decode();
            }

            private long _error_code;
            public long error_code {
                get {
                    return this._error_code;
                }
                set {
                    this.has_field.set_field(0,true);
                    this._error_code = value;
                }
            }
            public bool HasError_code {
                get {
                    return this.has_field.has_field(0);
                }
            }

            /// <summary>
            /// online_time returns 0 both when unset and when set to 0; HasOnline_time separates
            /// the two cases.
            /// </summary>
            private long _online_time;
            public long online_time {
                get {
                    return this._online_time;
                }
                set {
                    this.has_field.set_field(1,true);
                    this._online_time = value;
                }
            }
            public bool HasOnline_time {
                get {
                    return this.has_field.has_field(1);
                }
            }

            /// <summary>
            /// Stored by reference; assigning any list marks tag 2 present.
            /// </summary>
            private List<online_task> _task_data;
            public List<online_task> task_data {
                get {
                    return this._task_data;
                }
                set {
                    this.has_field.set_field(2,true);
                    this._task_data = value;
                }
            }
            public bool HasTask_data {
                get {
                    return this.has_field.has_field(2);
                }
            }

            
            protected override void decode() {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                        case 0 :
                            this.error_code = this.deserialize.read_integer();
                            break;
                        case 1 :
                            this.online_time = this.deserialize.read_integer();
                            break;
                        case 2 :
                            // Decodes the nested online_task entries under tag 2 into a new list
                            // that replaces any previous one.
                            this.task_data = this.deserialize.read_obj_list<online_task>();
                            break;
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            /// <summary>
            /// Emits error_code, online_time and task_data in tag order, each only if set. Example:
            /// with only task_data set to an empty list, tag 2 is still written because presence
            /// comes from the assignment, not from the element count.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.error_code,0);
                }
                if (this.has_field.has_field(1)) {
                    this.serialize.write_integer(this.online_time,1);
                }
                if (this.has_field.has_field(2)) {
                    this.serialize.write_obj(task_data,2);
                }
                return this.serialize.close();
            }

        }
	}
}
