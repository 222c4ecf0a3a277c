/*
 * Defines the wire messages and records the game's network code exchanges through the Sproto
 * library. It also defines an empty attribute that can be placed on classes. Each record derives
 * from SprotoTypeBase and keeps its own list of which fields have been set. Property setters mark
 * a field as present. encode writes only the present fields, in ascending tag order, and decode
 * reads tags until read_tag returns -1. Outer classes with no state group a message's request and
 * response. Some records are built from others: rank_info holds a user_bio, and request types hold
 * lists of c_prop, rank_info or currency_info.
 */
using System;
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    /// <summary>
    /// Holds no data of its own and only groups the request and response records of this message. A
    /// caller builds one of the nested types directly, so the empty constructor is never needed to
    /// encode or decode anything.
    /// </summary>
    public class req_update_zq_video_watch_count
    {
        public req_update_zq_video_watch_count() { }

        /// <summary>
        /// Request with one integer field at wire tag 0. If watch_count is never assigned, encode
        /// writes no fields at all, and the receiver decodes an object whose HasWatch_count is
        /// false.
        /// </summary>
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// The field count handed to the base constructor. Presence indexes used below run from
            /// 0 to this value minus one, so adding a field means raising this number and giving
            /// the field the next index.
            /// </summary>
            private static int max_field_count = 1;
            public request() : base(max_field_count) { }
            /// <summary>
            /// Decoding runs inside the constructor, so once construction finishes, every tag found
            /// in the buffer has already been stored through its property setter. An object built
            /// with the parameterless constructor has every presence bit clear.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            private long _watch_count;
            /// <summary>
            /// Assigning any value, including 0, sets presence bit 0, so a later encode writes it.
            /// A default long alone can't show whether a field was set; HasWatch_count can. These
            /// properties never clear a bit once it is set.
            /// </summary>
            public long watch_count {
              get{
                    return _watch_count;
                  }
              set {
                    has_field.set_field(0,true);
                    _watch_count = value;
                }
            }
            /// <summary>
            /// Reports whether watch_count was assigned, either by the caller or by decode finding
            /// tag 0. Reading watch_count while this is false returns the C# default of 0.
            /// </summary>
            public bool HasWatch_count{
              get{
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// Reads tag after tag from the buffer the constructor was given. Each known tag is
            /// routed to its property, so decoding and the presence bits stay in step.
            /// </summary>
            protected override void decode ()
            {
                int tag = -1;
                // read_tag returning -1 ends the loop, and that is the only exit. If a tag appears
                // twice, the later value overwrites the earlier one, because each case simply
                // assigns.
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        case 0 :
                        {
                            // Assigning through the property rather than the backing field is what
                            // sets the presence bit, so HasWatch_count is true after decoding.
                            this.watch_count  = deserialize.read_integer ();
                            break;
                        }
                        default :
                        {
                            // Tags this record doesn't know are read and dropped, not treated as
                            // errors. Data from a peer with extra fields still decodes, and those
                            // extra fields are lost if the object is encoded again.
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            /// <summary>
            /// Opens the given stream, writes each present field with its tag, and returns whatever
            /// serialize.close() reports. Fields that were never set are left out entirely instead
            /// of being written as 0.
            /// </summary>
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    this.serialize.write_integer(this.watch_count,0);
                }
                // close must follow open on every path. Its int result is passed straight back to
                // the caller.
                return this.serialize.close();
            }
            
        }
        
        /// <summary>
        /// Reply record: error_code is at tag 0 and watch_count at tag 1. Its watch_count tag
        /// differs from the request's tag 0, so bytes written by request.encode decoded as a
        /// response would put the count into error_code.
        /// </summary>
        public class response : SprotoTypeBase
        {
            private static int max_field_count = 2;
            public response() : base(max_field_count) { }
            public response(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            private long _error_code;
            public long error_code {
              get{
                    return _error_code;
                  }
              set {
                    has_field.set_field(0,true);
                    _error_code = value;
                }
            }
            public bool HasError_code{
              get{
                    return has_field.has_field(0);
                }
            }
            private long _watch_count;
            public long watch_count {
              get{
                    return _watch_count;
                  }
              set {
                    // Presence index 1 matches wire tag 1 here, so HasWatch_count on the response
                    // checks bit 1, not bit 0 as on the request.
                    has_field.set_field(1,true);
                    _watch_count = value;
                }
            }
            public bool HasWatch_count{
              get{
                    return has_field.has_field(1);
                }
            }
            protected override void decode ()
            {
                int tag = -1;
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        case 0 :
                        {
                            // The error code is stored as-is; decode doesn't check it, so callers
                            // must look at error_code themselves.
                            this.error_code  = deserialize.read_integer ();
                            break;
                        }
                        case 1 :
                        {
                            this.watch_count  = deserialize.read_integer ();
                            break;
                        }
                        default :
                        {
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    this.serialize.write_integer(this.error_code,0);
                }
                if (this.has_field.has_field(1)){
                    this.serialize.write_integer(this.watch_count,1);
                }
                return this.serialize.close();
            }
            
        }
        
    }
    /// <summary>
    /// Groups a two-field request and a four-field response. The outer class carries nothing across
    /// calls.
    /// </summary>
    public class req_worship_frd_data
    {
        public req_worship_frd_data() { }

        /// <summary>
        /// Request with rank_type at tag 0 and index at tag 1. Either one may be left out, and
        /// encode then skips it.
        /// </summary>
        public class request : SprotoTypeBase
        {
            private static int max_field_count = 2;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            private long _rank_type;
            public long rank_type {
              get{
                    return _rank_type;
                  }
              set {
                    has_field.set_field(0,true);
                    _rank_type = value;
                }
            }
            public bool HasRank_type{
              get{
                    return has_field.has_field(0);
                }
            }
            private long _index;
            public long index {
              get{
                    return _index;
                  }
              set {
                    has_field.set_field(1,true);
                    _index = value;
                }
            }
            public bool HasIndex{
              get{
                    return has_field.has_field(1);
                }
            }
            protected override void decode ()
            {
                int tag = -1;
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        case 0 :
                        {
                            // Both fields are read with read_integer and stored as long. The
                            // decoder checks no range for rank_type or index.
                            this.rank_type  = deserialize.read_integer ();
                            break;
                        }
                        case 1 :
                        {
                            this.index  = deserialize.read_integer ();
                            break;
                        }
                        default :
                        {
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            /// <summary>
            /// If neither field was set, open and close run with nothing written between them. For
            /// example, setting only index = 3 writes just tag 1.
            /// </summary>
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    this.serialize.write_integer(this.rank_type,0);
                }
                if (this.has_field.has_field(1)){
                    this.serialize.write_integer(this.index,1);
                }
                return this.serialize.close();
            }
            
        }
        
        /// <summary>
        /// Reply with error_code at tag 0, rank_type at tag 1, index at tag 2 and gold at tag 3.
        /// rank_type and index sit one tag higher than in the request, so the two records are not
        /// interchangeable on the wire even though they share field names.
        /// </summary>
        public class response : SprotoTypeBase
        {
            private static int max_field_count = 4;
            public response() : base(max_field_count) { }
            public response(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            private long _error_code;
            public long error_code {
              get{
                    return _error_code;
                  }
              set {
                    has_field.set_field(0,true);
                    _error_code = value;
                }
            }
            public bool HasError_code{
              get{
                    return has_field.has_field(0);
                }
            }
            private long _rank_type;
            public long rank_type {
              get{
                    return _rank_type;
                  }
              set {
                    has_field.set_field(1,true);
                    _rank_type = value;
                }
            }
            public bool HasRank_type{
              get{
                    return has_field.has_field(1);
                }
            }
            private long _index;
            public long index {
              get{
                    return _index;
                  }
              set {
                    has_field.set_field(2,true);
                    _index = value;
                }
            }
            public bool HasIndex{
              get{
                    return has_field.has_field(2);
                }
            }
            /// <summary>
            /// Unlike user_bio.gold, which is a string, this gold is a long read with read_integer.
            /// </summary>
            private long _gold;
            public long gold {
              get{
                    return _gold;
                  }
              set {
                    has_field.set_field(3,true);
                    _gold = value;
                }
            }
            public bool HasGold{
              get{
                    return has_field.has_field(3);
                }
            }
            /// <summary>
            /// Four known tags (0 to 3) are matched. Any other tag is skipped, and an absent tag
            /// leaves its Has flag false.
            /// </summary>
            protected override void decode ()
            {
                int tag = -1;
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        case 0 :
                        {
                            this.error_code  = deserialize.read_integer ();
                            break;
                        }
                        case 1 :
                        {
                            this.rank_type  = deserialize.read_integer ();
                            break;
                        }
                        case 2 :
                        {
                            this.index  = deserialize.read_integer ();
                            break;
                        }
                        case 3 :
                        {
                            this.gold  = deserialize.read_integer ();
                            break;
                        }
                        default :
                        {
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            /// <summary>
            /// Fields are written in tag order 0, 1, 2, 3, each only if its presence bit is set.
            /// Setting only gold writes a single entry with tag 3.
            /// </summary>
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    this.serialize.write_integer(this.error_code,0);
                }
                if (this.has_field.has_field(1)){
                    this.serialize.write_integer(this.rank_type,1);
                }
                if (this.has_field.has_field(2)){
                    this.serialize.write_integer(this.index,2);
                }
                if (this.has_field.has_field(3)){
                    this.serialize.write_integer(this.gold,3);
                }
                return this.serialize.close();
            }
            
        }
        
    }
    /// <summary>
    /// Standalone record of two integer fields, id at tag 0 and lvl at tag 1. Unlike the
    /// request/response pairs, it derives from SprotoTypeBase directly and can be encoded or
    /// decoded by itself.
    /// </summary>
    public class secretary_info : SprotoTypeBase
    {
        private static int max_field_count = 2;
        public secretary_info() : base(max_field_count) { }
        public secretary_info(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private long _id;
        public long id {
          get{
                return _id;
              }
          set {
                has_field.set_field(0,true);
                _id = value;
            }
        }
        public bool HasId{
          get{
                return has_field.has_field(0);
            }
        }
        private long _lvl;
        public long lvl {
          get{
                return _lvl;
              }
          set {
                has_field.set_field(1,true);
                _lvl = value;
            }
        }
        public bool HasLvl{
          get{
                return has_field.has_field(1);
            }
        }
        /// <summary>
        /// Same loop as every record here: read tags until -1, store known ones, skip the rest. A
        /// duplicate tag 1 leaves the last lvl value read.
        /// </summary>
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.id  = deserialize.read_integer ();
                        break;
                    }
                    case 1 :
                    {
                        this.lvl  = deserialize.read_integer ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        /// <summary>
        /// Writes id, then lvl, each only when its presence bit is set.
        /// </summary>
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_integer(this.id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_integer(this.lvl,1);
            }
            return this.serialize.close();
        }
        
    }
    /// <summary>
    /// Four integer fields: id (tag 0), gold (tag 1), status (tag 2), buy_time (tag 3). All are
    /// long, and the decoder checks none of their values.
    /// </summary>
    public class stock_market_info : SprotoTypeBase
    {
        private static int max_field_count = 4;
        public stock_market_info() : base(max_field_count) { }
        public stock_market_info(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private long _id;
        public long id {
          get{
                return _id;
              }
          set {
                has_field.set_field(0,true);
                _id = value;
            }
        }
        public bool HasId{
          get{
                return has_field.has_field(0);
            }
        }
        private long _gold;
        public long gold {
          get{
                return _gold;
              }
          set {
                has_field.set_field(1,true);
                _gold = value;
            }
        }
        public bool HasGold{
          get{
                return has_field.has_field(1);
            }
        }
        private long _status;
        public long status {
          get{
                return _status;
              }
          set {
                has_field.set_field(2,true);
                _status = value;
            }
        }
        public bool HasStatus{
          get{
                return has_field.has_field(2);
            }
        }
        /// <summary>
        /// Stored as a plain long. This record does no time conversion; any meaning is left to the
        /// code that reads it.
        /// </summary>
        private long _buy_time;
        public long buy_time {
          get{
                return _buy_time;
              }
          set {
                has_field.set_field(3,true);
                _buy_time = value;
            }
        }
        public bool HasBuy_time{
          get{
                return has_field.has_field(3);
            }
        }
        /// <summary>
        /// Each case assigns through a setter, so after decoding, the Has properties show exactly
        /// which of the four tags were in the buffer.
        /// </summary>
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.id  = deserialize.read_integer ();
                        break;
                    }
                    case 1 :
                    {
                        this.gold  = deserialize.read_integer ();
                        break;
                    }
                    case 2 :
                    {
                        this.status  = deserialize.read_integer ();
                        break;
                    }
                    case 3 :
                    {
                        this.buy_time  = deserialize.read_integer ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        /// <summary>
        /// With all four fields set, four integer entries are written in tag order. A field
        /// assigned 0 is still written, because presence comes from the setter and not from the
        /// value.
        /// </summary>
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_integer(this.id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_integer(this.gold,1);
            }
            if (this.has_field.has_field(2)){
                this.serialize.write_integer(this.status,2);
            }
            if (this.has_field.has_field(3)){
                this.serialize.write_integer(this.buy_time,3);
            }
            return this.serialize.close();
        }
        
    }
    /// <summary>
    /// Pairs an integer cond_id (tag 0) with num (tag 1). num is a string on the wire, not an
    /// integer.
    /// </summary>
    public class task_cond_info : SprotoTypeBase
    {
        private static int max_field_count = 2;
        public task_cond_info() : base(max_field_count) { }
        public task_cond_info(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private long _cond_id;
        public long cond_id {
          get{
                return _cond_id;
              }
          set {
                has_field.set_field(0,true);
                _cond_id = value;
            }
        }
        public bool HasCond_id{
          get{
                return has_field.has_field(0);
            }
        }
        /// <summary>
        /// A string field, read with read_string and written with write_string. Changing it to a
        /// numeric type would change its wire encoding.
        /// </summary>
        private string _num;
        public string num {
          get{
                return _num;
              }
          set {
                has_field.set_field(1,true);
                _num = value;
            }
        }
        public bool HasNum{
          get{
                return has_field.has_field(1);
            }
        }
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.cond_id  = deserialize.read_integer ();
                        break;
                    }
                    case 1 :
                    {
                        // Strings go through read_string while integers go through read_integer.
                        // Each case must use the reader that matches the field's wire type.
                        this.num = deserialize.read_string ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        /// <summary>
        /// Mixes one integer write and one string write. The tags stay in ascending order, 0 then
        /// 1.
        /// </summary>
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_integer(this.cond_id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_string(this.num,1);
            }
            return this.serialize.close();
        }
        
    }
    /// <summary>
    /// Three integer fields: task_id (tag 0), status (tag 1), end_time (tag 2). Its status has no
    /// link to stock_market_info.status beyond the shared name.
    /// </summary>
    public class time_task_data : SprotoTypeBase
    {
        private static int max_field_count = 3;
        public time_task_data() : base(max_field_count) { }
        public time_task_data(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private long _task_id;
        public long task_id {
          get{
                return _task_id;
              }
          set {
                has_field.set_field(0,true);
                _task_id = value;
            }
        }
        public bool HasTask_id{
          get{
                return has_field.has_field(0);
            }
        }
        private long _status;
        public long status {
          get{
                return _status;
              }
          set {
                has_field.set_field(1,true);
                _status = value;
            }
        }
        public bool HasStatus{
          get{
                return has_field.has_field(1);
            }
        }
        private long _end_time;
        public long end_time {
          get{
                return _end_time;
              }
          set {
                has_field.set_field(2,true);
                _end_time = value;
            }
        }
        public bool HasEnd_time{
          get{
                return has_field.has_field(2);
            }
        }
        /// <summary>
        /// Reads tags 0 to 2 into their properties and skips any others. Missing tags leave their
        /// fields at 0 with their Has flags false.
        /// </summary>
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.task_id  = deserialize.read_integer ();
                        break;
                    }
                    case 1 :
                    {
                        this.status  = deserialize.read_integer ();
                        break;
                    }
                    case 2 :
                    {
                        this.end_time  = deserialize.read_integer ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        /// <summary>
        /// Each of the three fields is written only when present, so a partly filled object
        /// produces a shorter message.
        /// </summary>
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_integer(this.task_id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_integer(this.status,1);
            }
            if (this.has_field.has_field(2)){
                this.serialize.write_integer(this.end_time,2);
            }
            return this.serialize.close();
        }
        
    }
    /// <summary>
    /// Message with a request only; there is no response type here. Its request carries a list of
    /// c_prop records.
    /// </summary>
    public class backpack_change
    {
        public backpack_change() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Two slots are reserved, but only presence index 0 is used: the single field uses bit
            /// 0 while travelling under wire tag 1.
            /// </summary>
            private static int max_field_count = 2;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            /// <summary>
            /// Holds the list reference as given; the setter doesn't copy it. Assigning null still
            /// sets the presence bit.
            /// </summary>
            private List<c_prop> _props;
            public List<c_prop> props {
              get{
                    return _props;
                  }
              set {
                    has_field.set_field(0,true);
                    _props = value;
                }
            }
            /// <summary>
            /// Checks presence bit 0, which decode sets when it reads wire tag 1. The bit index and
            /// the wire tag differ for this field.
            /// </summary>
            public bool HasProps{
              get{
                    return has_field.has_field(0);
                }
            }
            protected override void decode ()
            {
                int tag = -1;
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        // Only tag 1 is matched. A tag 0 in incoming data falls to the default
                        // branch and is skipped, leaving props unset.
                        case 1 :
                        {
                            // read_obj_list<c_prop> builds the list by decoding each element as a
                            // c_prop. Each element then has its own presence bits.
                            this.props = deserialize.read_obj_list<c_prop> ();
                            break;
                        }
                        default :
                        {
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    // Writes the list under tag 1, matching the tag decode expects. The generic
                    // write_obj overload takes the whole list.
                    this.serialize.write_obj < c_prop >(this.props,1);
                }
                return this.serialize.close();
            }
            
        }
        
    }
    /// <summary>
    /// One entry of a backpack change: integer id at tag 0, and quantity (tag 1) and change (tag 2)
    /// both as strings.
    /// </summary>
    public class c_prop : SprotoTypeBase
    {
        private static int max_field_count = 3;
        public c_prop() : base(max_field_count) { }
        public c_prop(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private long _id;
        public long id {
          get{
                return _id;
              }
          set {
                has_field.set_field(0,true);
                _id = value;
            }
        }
        public bool HasId{
          get{
                return has_field.has_field(0);
            }
        }
        /// <summary>
        /// quantity is a string, so this record does no arithmetic on it. Any parsing belongs to
        /// the caller.
        /// </summary>
        private string _quantity;
        public string quantity {
          get{
                return _quantity;
              }
          set {
                has_field.set_field(1,true);
                _quantity = value;
            }
        }
        public bool HasQuantity{
          get{
                return has_field.has_field(1);
            }
        }
        private string _change;
        public string change {
          get{
                return _change;
              }
          set {
                has_field.set_field(2,true);
                _change = value;
            }
        }
        public bool HasChange{
          get{
                return has_field.has_field(2);
            }
        }
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.id  = deserialize.read_integer ();
                        break;
                    }
                    case 1 :
                    {
                        // Tag 1 maps to quantity and tag 2 to change here. currency_info uses the
                        // reverse order for the same two names.
                        this.quantity = deserialize.read_string ();
                        break;
                    }
                    case 2 :
                    {
                        this.change = deserialize.read_string ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        /// <summary>
        /// Writes id as an integer and quantity and change as strings, in tag order 0, 1, 2.
        /// </summary>
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_integer(this.id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_string(this.quantity,1);
            }
            if (this.has_field.has_field(2)){
                this.serialize.write_string(this.change,2);
            }
            return this.serialize.close();
        }
        
    }
    /// <summary>
    /// Same three field names as c_prop, but change is at tag 1 and quantity at tag 2. A c_prop's
    /// bytes decoded as currency_info would swap the two strings, so the tags must not be assumed
    /// to match between the two.
    /// </summary>
    public class currency_info : SprotoTypeBase
    {
        private static int max_field_count = 3;
        public currency_info() : base(max_field_count) { }
        public currency_info(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private long _id;
        public long id {
          get{
                return _id;
              }
          set {
                has_field.set_field(0,true);
                _id = value;
            }
        }
        public bool HasId{
          get{
                return has_field.has_field(0);
            }
        }
        /// <summary>
        /// The change string is held at presence index 1 and wire tag 1. In c_prop this name uses
        /// index and tag 2.
        /// </summary>
        private string _change;
        public string change {
          get{
                return _change;
              }
          set {
                has_field.set_field(1,true);
                _change = value;
            }
        }
        public bool HasChange{
          get{
                return has_field.has_field(1);
            }
        }
        private string _quantity;
        public string quantity {
          get{
                return _quantity;
              }
          set {
                has_field.set_field(2,true);
                _quantity = value;
            }
        }
        public bool HasQuantity{
          get{
                return has_field.has_field(2);
            }
        }
        /// <summary>
        /// Tag 1 goes to change and tag 2 to quantity. This order must match encode below, or the
        /// two strings swap on every round trip.
        /// </summary>
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.id  = deserialize.read_integer ();
                        break;
                    }
                    case 1 :
                    {
                        this.change = deserialize.read_string ();
                        break;
                    }
                    case 2 :
                    {
                        this.quantity = deserialize.read_string ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        /// <summary>
        /// Written in order: id (tag 0), change (tag 1), quantity (tag 2). Only fields whose setter
        /// was called appear.
        /// </summary>
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_integer(this.id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_string(this.change,1);
            }
            if (this.has_field.has_field(2)){
                this.serialize.write_string(this.quantity,2);
            }
            return this.serialize.close();
        }
        
    }
    /// <summary>
    /// Message with a request only. The request carries a single integer reason at tag 0.
    /// </summary>
    public class kick_user
    {
        public kick_user() { }

        public class request : SprotoTypeBase
        {
            private static int max_field_count = 1;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            /// <summary>
            /// reason is a plain long; this record defines no set of allowed values. A request
            /// encoded without it decodes with HasReason false and reason 0.
            /// </summary>
            private long _reason;
            public long reason {
              get{
                    return _reason;
                  }
              set {
                    has_field.set_field(0,true);
                    _reason = value;
                }
            }
            public bool HasReason{
              get{
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// Tag 0 is the only known tag. Any other tag is read and dropped.
            /// </summary>
            protected override void decode ()
            {
                int tag = -1;
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        case 0 :
                        {
                            this.reason  = deserialize.read_integer ();
                            break;
                        }
                        default :
                        {
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            /// <summary>
            /// Writes reason under tag 0 only when its setter was called; otherwise the encoded
            /// request has no fields.
            /// </summary>
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    this.serialize.write_integer(this.reason,0);
                }
                return this.serialize.close();
            }
            
        }
        
    }
    /// <summary>
    /// One ranking entry with five fields: account_id and score as strings, integer rank and time,
    /// and a nested user_bio at tag 3. The nested record has its own presence bits, separate from
    /// this entry's.
    /// </summary>
    public class rank_info : SprotoTypeBase
    {
        private static int max_field_count = 5;
        public rank_info() : base(max_field_count) { }
        public rank_info(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private string _account_id;
        public string account_id {
          get{
                return _account_id;
              }
          set {
                has_field.set_field(0,true);
                _account_id = value;
            }
        }
        public bool HasAccount_id{
          get{
                return has_field.has_field(0);
            }
        }
        /// <summary>
        /// score is a string, while rank beside it is a long. Each goes through its own read and
        /// write call.
        /// </summary>
        private string _score;
        public string score {
          get{
                return _score;
              }
          set {
                has_field.set_field(1,true);
                _score = value;
            }
        }
        public bool HasScore{
          get{
                return has_field.has_field(1);
            }
        }
        private long _rank;
        public long rank {
          get{
                return _rank;
              }
          set {
                has_field.set_field(2,true);
                _rank = value;
            }
        }
        public bool HasRank{
          get{
                return has_field.has_field(2);
            }
        }
        /// <summary>
        /// Holds a reference to a user_bio. Assigning sets presence bit 3 whatever the object's own
        /// fields contain.
        /// </summary>
        private user_bio _user_bio;
        public user_bio user_bio {
          get{
                return _user_bio;
              }
          set {
                has_field.set_field(3,true);
                _user_bio = value;
            }
        }
        public bool HasUser_bio{
          get{
                return has_field.has_field(3);
            }
        }
        private long _time;
        public long time {
          get{
                return _time;
              }
          set {
                has_field.set_field(4,true);
                _time = value;
            }
        }
        public bool HasTime{
          get{
                return has_field.has_field(4);
            }
        }
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.account_id = deserialize.read_string ();
                        break;
                    }
                    case 1 :
                    {
                        this.score = deserialize.read_string ();
                        break;
                    }
                    case 2 :
                    {
                        this.rank  = deserialize.read_integer ();
                        break;
                    }
                    case 3 :
                    {
                        // read_obj<user_bio> decodes the nested record, with its own tags 0 to 5,
                        // into a new user_bio. Tags inside it don't clash with this record's tags.
                        this.user_bio = deserialize.read_obj<user_bio> ();
                        break;
                    }
                    case 4 :
                    {
                        this.time  = deserialize.read_integer ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_string(this.account_id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_string(this.score,1);
            }
            if (this.has_field.has_field(2)){
                this.serialize.write_integer(this.rank,2);
            }
            if (this.has_field.has_field(3)){
                // write_obj writes the nested user_bio under tag 3. Its inner fields follow the
                // user_bio's own presence bits.
                this.serialize.write_obj(this.user_bio,3);
            }
            if (this.has_field.has_field(4)){
                this.serialize.write_integer(this.time,4);
            }
            // Five fields at most, written in ascending tag order. For example, an entry with only
            // account_id and rank set writes tags 0 and 2.
            return this.serialize.close();
        }
        
    }
    /// <summary>
    /// Message with a request only, carrying rank_type (tag 0), a list of rank_info (tag 1) and id
    /// (tag 2).
    /// </summary>
    public class send_rank_data
    {
        public send_rank_data() { }

        public class request : SprotoTypeBase
        {
            private static int max_field_count = 3;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            private long _rank_type;
            public long rank_type {
              get{
                    return _rank_type;
                  }
              set {
                    has_field.set_field(0,true);
                    _rank_type = value;
                }
            }
            public bool HasRank_type{
              get{
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// Holds the list reference given to the setter; later changes to that list show up in
            /// the next encode.
            /// </summary>
            private List<rank_info> _rank_data;
            public List<rank_info> rank_data {
              get{
                    return _rank_data;
                  }
              set {
                    has_field.set_field(1,true);
                    _rank_data = value;
                }
            }
            public bool HasRank_data{
              get{
                    return has_field.has_field(1);
                }
            }
            private long _id;
            public long id {
              get{
                    return _id;
                  }
              set {
                    has_field.set_field(2,true);
                    _id = value;
                }
            }
            public bool HasId{
              get{
                    return has_field.has_field(2);
                }
            }
            protected override void decode ()
            {
                int tag = -1;
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        case 0 :
                        {
                            this.rank_type  = deserialize.read_integer ();
                            break;
                        }
                        case 1 :
                        {
                            // Each list element is decoded as a full rank_info, including its
                            // nested user_bio when present, so one request can carry many levels
                            // of records.
                            this.rank_data = deserialize.read_obj_list<rank_info> ();
                            break;
                        }
                        case 2 :
                        {
                            this.id  = deserialize.read_integer ();
                            break;
                        }
                        default :
                        {
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            /// <summary>
            /// Writes rank_type, then the rank list, then id. Each is written only when set, so a
            /// request with only id set writes just tag 2.
            /// </summary>
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    this.serialize.write_integer(this.rank_type,0);
                }
                if (this.has_field.has_field(1)){
                    this.serialize.write_obj < rank_info >(this.rank_data,1);
                }
                if (this.has_field.has_field(2)){
                    this.serialize.write_integer(this.id,2);
                }
                return this.serialize.close();
            }
            
        }
        
    }
    /// <summary>
    /// Message with a request only, pairing a string uid (tag 0) with a list of currency_info
    /// records (tag 1).
    /// </summary>
    public class sync_game_currency
    {
        public sync_game_currency() { }

        public class request : SprotoTypeBase
        {
            private static int max_field_count = 2;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) {
                decode ();
            }

            /// <summary>
            /// uid is a string on the wire, unlike the long ids used by several other records here.
            /// </summary>
            private string _uid;
            public string uid {
              get{
                    return _uid;
                  }
              set {
                    has_field.set_field(0,true);
                    _uid = value;
                }
            }
            public bool HasUid{
              get{
                    return has_field.has_field(0);
                }
            }
            private List<currency_info> _infos;
            public List<currency_info> infos {
              get{
                    return _infos;
                  }
              set {
                    has_field.set_field(1,true);
                    _infos = value;
                }
            }
            public bool HasInfos{
              get{
                    return has_field.has_field(1);
                }
            }
            protected override void decode ()
            {
                int tag = -1;
                while (-1 != (tag = deserialize.read_tag ()))
                {
                    switch (tag)
                    {
                        case 0 :
                        {
                            this.uid = deserialize.read_string ();
                            break;
                        }
                        case 1 :
                        {
                            // The list is rebuilt element by element as currency_info. Those
                            // elements use currency_info's tag order, with change at 1 and
                            // quantity at 2.
                            this.infos = deserialize.read_obj_list<currency_info> ();
                            break;
                        }
                        default :
                        {
                            deserialize.read_unknow_data ();
                            break;
                        }
                    }
                }
            }
                
            /// <summary>
            /// Writes the uid string, then the currency list, each only when present.
            /// </summary>
            public override int encode (SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)){
                    this.serialize.write_string(this.uid,0);
                }
                if (this.has_field.has_field(1)){
                    this.serialize.write_obj < currency_info >(this.infos,1);
                }
                return this.serialize.close();
            }
            
        }
        
    }
    /// <summary>
    /// Profile record with six fields: account_id, nickname, img_url and gold as strings at tags 0
    /// to 3, then level and vip as integers at tags 4 and 5. rank_info embeds it at tag 3.
    /// </summary>
    public class user_bio : SprotoTypeBase
    {
        private static int max_field_count = 6;
        public user_bio() : base(max_field_count) { }
        public user_bio(byte[] buffer) : base(max_field_count, buffer) {
            decode ();
        }

        private string _account_id;
        public string account_id {
          get{
                return _account_id;
              }
          set {
                has_field.set_field(0,true);
                _account_id = value;
            }
        }
        public bool HasAccount_id{
          get{
                return has_field.has_field(0);
            }
        }
        private string _nickname;
        public string nickname {
          get{
                return _nickname;
              }
          set {
                has_field.set_field(1,true);
                _nickname = value;
            }
        }
        public bool HasNickname{
          get{
                return has_field.has_field(1);
            }
        }
        private string _img_url;
        public string img_url {
          get{
                return _img_url;
              }
          set {
                has_field.set_field(2,true);
                _img_url = value;
            }
        }
        public bool HasImg_url{
          get{
                return has_field.has_field(2);
            }
        }
        /// <summary>
        /// Here gold is a string read with read_string. In stock_market_info and the worship
        /// response, gold is a long read with read_integer.
        /// </summary>
        private string _gold;
        public string gold {
          get{
                return _gold;
              }
          set {
                has_field.set_field(3,true);
                _gold = value;
            }
        }
        public bool HasGold{
          get{
                return has_field.has_field(3);
            }
        }
        private long _level;
        public long level {
          get{
                return _level;
              }
          set {
                has_field.set_field(4,true);
                _level = value;
            }
        }
        public bool HasLevel{
          get{
                return has_field.has_field(4);
            }
        }
        private long _vip;
        public long vip {
          get{
                return _vip;
              }
          set {
                has_field.set_field(5,true);
                _vip = value;
            }
        }
        public bool HasVip{
          get{
                return has_field.has_field(5);
            }
        }
        /// <summary>
        /// Tags 0 to 3 are read as strings and tags 4 and 5 as integers. Swapping a case to the
        /// wrong reader would misread the data.
        /// </summary>
        protected override void decode ()
        {
            int tag = -1;
            while (-1 != (tag = deserialize.read_tag ()))
            {
                switch (tag)
                {
                    case 0 :
                    {
                        this.account_id = deserialize.read_string ();
                        break;
                    }
                    case 1 :
                    {
                        this.nickname = deserialize.read_string ();
                        break;
                    }
                    case 2 :
                    {
                        this.img_url = deserialize.read_string ();
                        break;
                    }
                    case 3 :
                    {
                        this.gold = deserialize.read_string ();
                        break;
                    }
                    case 4 :
                    {
                        this.level  = deserialize.read_integer ();
                        break;
                    }
                    case 5 :
                    {
                        this.vip  = deserialize.read_integer ();
                        break;
                    }
                    default :
                    {
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }
        }
            
        /// <summary>
        /// Writes up to six fields in tag order: strings first (0 to 3), then integers (4, 5).
        /// Unset fields are left out, so a user_bio with only nickname set encodes just tag 1.
        /// </summary>
        public override int encode (SprotoStream stream)
        {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)){
                this.serialize.write_string(this.account_id,0);
            }
            if (this.has_field.has_field(1)){
                this.serialize.write_string(this.nickname,1);
            }
            if (this.has_field.has_field(2)){
                this.serialize.write_string(this.img_url,2);
            }
            if (this.has_field.has_field(3)){
                this.serialize.write_string(this.gold,3);
            }
            if (this.has_field.has_field(4)){
                this.serialize.write_integer(this.level,4);
            }
            if (this.has_field.has_field(5)){
                this.serialize.write_integer(this.vip,5);
            }
            return this.serialize.close();
        }
        
    }
    
}
namespace GameNetwork
{
    /// <summary>
    /// Marker attribute, limited by AttributeUsage to classes. It carries no fields or settings, so
    /// applying it only tags the class, and any meaning comes from code that looks for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TcpMsgHandleAttribute : System.Attribute 
    {
        /// <summary>
        /// Takes no arguments and stores nothing, so every use of the attribute is identical.
        /// </summary>
        public TcpMsgHandleAttribute()
        {           
        }
    }
    
}
