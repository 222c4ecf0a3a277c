/*
 * Defines the message pair for a lookup keyed by one integer: the request carries only frd_id at
 * tag 0, and the response returns error_code at tag 0 plus a list of frd_info records at tag 1.
 * Setters mark a field present, encode writes only marked fields, and the buffer constructors
 * decode back through the setters, so presence survives a round trip.
 */
using Sproto;
using System.Collections.Generic;

namespace SprotoType
{
	/// <summary>
	/// Holds no state itself; the nested request and response types do the encoding work.
	/// </summary>
	public class req_frd_data
	{
		public req_frd_data ()
		{
		}

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Equals one because frd_id at index 0 is the only field.
            /// </summary>
            static int max_field_count = 1;
            public request() : base(max_field_count) {
            }

           
            /// <summary>
            /// decode runs here, so a buffer without tag 0 yields frd_id 0 with HasFrd_id false.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) {
                this.decode();
            }

            private long _frd_id;
            public long frd_id {
                get {
                    return this._frd_id;
                }
                set {
                    this.has_field.set_field(0,true);
                    this._frd_id = value;
                }
            }
            public bool HasFrd_id {
                get {
                    return this.has_field.has_field(0);
                }
            }

            
            protected override void decode() {
                int tag = -1;
                // Any tag other than 0 is skipped and discarded.
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                        case 0 :
                            this.frd_id = this.deserialize.read_integer();
                            break;
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.frd_id,0);
                }
                return this.serialize.close();
            }

        }

        public class response : SprotoTypeBase
        {
            /// <summary>
            /// Covers presence indices 0 and 1, used by error_code and info.
            /// </summary>
            static int max_field_count = 2;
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
            /// The setter stores the list reference as given; assigning any list, even an empty
            /// one, marks tag 1 present.
            /// </summary>
            private List<frd_info> _info;
            public List<frd_info> info {
                get {
                    return this._info;
                }
                set {
                    this.has_field.set_field(1,true);
                    this._info = value;
                }
            }
            public bool HasInfo {
                get {
                    return this.has_field.has_field(1);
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
                            // read_obj_list builds frd_info objects from the nested encoded data
                            // and replaces any list held before.
                            this.info = this.deserialize.read_obj_list<frd_info>();
                            break;
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.error_code,0);
                }
                if (this.has_field.has_field(1)) {
                    // The whole list goes through a single write_obj call under tag 1, not one
                    // entry per element, mirroring the single read_obj_list call in decode.
                    this.serialize.write_obj(info,1);
                }
                return this.serialize.close();
            }

        }
	}
}
