/*
 * Defines the message pair for a query whose request has no fields and whose response returns
 * three integers: error_code, discount_flag and watch_count at tags 0, 1 and 2. The response
 * records presence per field through its setters and encodes only fields that were set, while the
 * request always encodes to a message with no fields.
 */
using Sproto;

namespace SprotoType
{
	public class req_get_fl_video_data
	{
		public req_get_fl_video_data ()
		{
		}

        /// <summary>
        /// Field-less request: the call itself is the only information sent.
        /// </summary>
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Zero because no setter here uses a presence index.
            /// </summary>
            static int max_field_count = 0;
            
            public request() : base(max_field_count) {
            }

           
            public request(byte[] buffer) : base(max_field_count, buffer) {
                this.decode();
            }

            /// <summary>
            /// With no known tags, every tag found falls to the default branch and is skipped, so
            /// decoding never sets anything on this type.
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
            /// Only open and close touch the stream, so the returned int is whatever close reports
            /// for a message with no fields.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                return this.serialize.close();
            }

        }

        /// <summary>
        /// Reply with three integer tags; index 0 is error_code, as in the other responses of this
        /// group.
        /// </summary>
        public class response : SprotoTypeBase
        {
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
            /// discount_flag is a plain long at tag 1; when HasDiscount_flag is false the getter
            /// still returns 0, so check presence before reading.
            /// </summary>
            private long _discount_flag;
            public long discount_flag {
                get {
                    return this._discount_flag;
                }
                set {
                    this.has_field.set_field(1,true);
                    this._discount_flag = value;
                }
            }
            public bool HasDiscount_flag {
                get {
                    return this.has_field.has_field(1);
                }
            }

            private long _watch_count;
            public long watch_count {
                get {
                    return this._watch_count;
                }
                set {
                    this.has_field.set_field(2,true);
                    this._watch_count = value;
                }
            }
            public bool HasWatch_count {
                get {
                    return this.has_field.has_field(2);
                }
            }

            
            /// <summary>
            /// Reads tags until -1, mapping 0 to 2 onto their setters and skipping any other tag.
            /// </summary>
            protected override void decode() {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                        case 0 :
                            this.error_code = this.deserialize.read_integer();
                            break;
                        case 1 :
                            this.discount_flag = this.deserialize.read_integer();
                            break;
                        case 2 :
                            this.watch_count = this.deserialize.read_integer();
                            break;
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            /// <summary>
            /// Writes only the fields whose presence bit is set, in tag order 0 to 2. Example: with
            /// only watch_count = 3 set, one entry for tag 2 is written and tags 0 and 1 are left
            /// out.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.error_code,0);
                }
                if (this.has_field.has_field(1)) {
                    this.serialize.write_integer(this.discount_flag,1);
                }
                if (this.has_field.has_field(2)) {
                    this.serialize.write_integer(this.watch_count,2);
                }
                return this.serialize.close();
            }

        }
	}
}
