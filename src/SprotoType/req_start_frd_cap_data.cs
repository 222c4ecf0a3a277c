/*
 * Builds and parses the binary message pairs for ten calls, each outer class holding a nested
 * request and response that derive from SprotoTypeBase. Every message keeps a private backing
 * field per tag plus a presence bit in the inherited has_field, and each property setter turns
 * that bit on. Parsing runs when the byte[] constructor calls decode, which reads tags until
 * read_tag returns -1 and routes each value through the matching setter. Encoding walks the set
 * bits in ascending tag order between serialize.open and serialize.close. Most fields are long
 * integers; two responses carry a nested frd_cap_info and one carries a list of common_task_info.
 */
using System.Collections.Generic;
using Sproto;
namespace SprotoType
{
    /// <summary>
    /// Outer holder with no members of its own; it only groups the request and the response for
    /// this call, and the two nested types keep separate instance fields and separate static field
    /// counts.
    /// </summary>
    public class req_start_frd_cap_data
    {
        /// <summary>
        /// Three integer fields under tags 0 to 2. The value passed to the base constructor equals
        /// that count, and every tag that encode writes or decode reads lies below it.
        /// </summary>
        public class request : SprotoTypeBase {
            /// <summary>
            /// When adding a tag, raise this count together with a new backing field, a property, a
            /// case in decode and a write in encode; all of them must use the same tag number or
            /// the field will not round-trip.
            /// </summary>
            private static int max_field_count = 3;
            /// <summary>
            /// Constructor for building a message to send: no decode runs, so the backing fields
            /// hold their C# defaults of 0 until a setter assigns them, and encode writes only what
            /// was assigned afterwards.
            /// </summary>
            public request() : base(max_field_count) {
            }
            /// <summary>
            /// Parsing constructor: the base constructor receives the buffer first, then decode
            /// fills the fields, so a new instance is already populated when the constructor
            /// returns.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            /// <summary>
            /// Backing fields default to 0, so reading frd_id on a message that never carried tag 0
            /// still returns 0; only HasFrd_id tells an absent field from an explicit zero.
            /// </summary>
            private long _frd_id;     //tag 0
            private long _cap_id;     //tag 1
            private long _begin_time; //tag 2
            public long frd_id {
                set {
                  // The presence bit is set on every assignment, including an assignment of 0, so
                  // an explicit zero is still encoded; nothing in this class clears the bit again.
                  has_field.set_field(0, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            /// <summary>
            /// Reports the presence bit for tag 0, not whether frd_id is non-zero; check it before
            /// trusting a 0 read from a decoded message.
            /// </summary>
            public bool HasFrd_id {
                get {
                    return has_field.has_field(0);
                }
            }
            public long cap_id {
                set {
                  has_field.set_field(1, true);
                  _cap_id = value;
                }
                get {
                  return _cap_id;
                }
            }
            public bool HasCap_id {
                get {
                    return has_field.has_field(1);
                }
            }
            public long begin_time {
                set {
                  has_field.set_field(2, true);
                  _begin_time = value;
                }
                get {
                  return _begin_time;
                }
            }
            public bool HasBegin_time {
                get {
                    return has_field.has_field(2);
                }
            }

            /// <summary>
            /// Handles tags in the order they arrive, so field order in the buffer does not matter.
            /// Each value passes through its property setter, which also records presence. Example:
            /// a buffer carrying tag 0 = 5 and tag 2 = 9 leaves frd_id 5 and begin_time 9, while
            /// cap_id stays 0 and HasCap_id is false.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              // The loop ends only when read_tag returns -1. A tag seen twice is simply assigned
              // twice, so the later value wins; for instance tag 1 = 3 followed by tag 1 = 8
              // leaves cap_id at 8.
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        cap_id = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        begin_time = this.deserialize.read_integer();//8
                        break;
                    // Any tag outside 0 to 2 lands here. It is passed to read_unknow_data without
                    // touching a field or a presence bit, and the loop continues with the next
                    // tag.
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes each field whose presence bit is set, with its tag, in ascending order 0, 1,
            /// 2, and returns whatever serialize.close returns. Example: with frd_id and begin_time
            /// assigned but cap_id not, only tags 0 and 2 are written, and a decoding peer sees
            /// HasCap_id false.
            /// </summary>
            public override int encode(SprotoStream stream) {
              // open must come before the writes and close after them; every write in between goes
              // through the same serialize object.
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.frd_id, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.cap_id, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.begin_time, 2);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Reply to the request above. The tags shift here: error_code takes tag 0, which pushes
        /// frd_id to tag 1 and cap_id to tag 2, so a field name does not carry the same tag number
        /// in both directions.
        /// </summary>
        public class response : SprotoTypeBase {
            /// <summary>
            /// Four tags, 0 to 3, one of them a nested object rather than an integer.
            /// </summary>
            private static int max_field_count = 4;
            public response() : base(max_field_count) {
            }
            /// <summary>
            /// The base constructor receives the buffer before decode runs, so the reply fields are
            /// filled by the time construction ends.
            /// </summary>
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            /// <summary>
            /// Every response in this file puts error_code at tag 0, and the other reply fields
            /// follow it from tag 1 upward.
            /// </summary>
            private long _error_code;         //tag 0
            private long _frd_id;             //tag 1
            private long _cap_id;             //tag 2
            /// <summary>
            /// Unlike the long fields, this one defaults to null, so reading info from a decoded
            /// message that lacked tag 3 returns null; test HasInfo before dereferencing it.
            /// </summary>
            private frd_cap_info _info;       //tag 3
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long frd_id {
                set {
                  has_field.set_field(1, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(1);
                }
            }
            public long cap_id {
                set {
                  has_field.set_field(2, true);
                  _cap_id = value;
                }
                get {
                  return _cap_id;
                }
            }
            public bool HasCap_id {
                get {
                    return has_field.has_field(2);
                }
            }
            public frd_cap_info info {
                set {
                  // Assigning null still sets the presence bit for tag 3, so encode will then pass
                  // that null to write_obj.
                  has_field.set_field(3, true);
                  _info = value;
                }
                get {
                  return _info;
                }
            }
            public bool HasInfo {
                get {
                    return has_field.has_field(3);
                }
            }

            /// <summary>
            /// Same tag-driven loop as the request decoder, but with tag numbers one higher for the
            /// shared names. Example: a buffer with tag 1 = 42 and tag 3 = a nested object sets
            /// frd_id and info, while error_code stays 0 with HasError_code false.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        cap_id = this.deserialize.read_integer();//8
                        break;
                    // Tag 3 holds a nested frd_cap_info that read_obj builds from the stream; the
                    // braces only scope this case and change no behaviour.
                    case 3:
                      {
                        info = this.deserialize.read_obj<frd_cap_info>();//7
                      }
                      break;
                    // Tags 4 and above fall through to here and leave every field and presence bit
                    // as they were.
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes tags 0 through 3 in order, skipping any without a presence bit; an instance
            /// with nothing assigned produces only what open and close emit.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.frd_id, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.cap_id, 2);
                }
                if (this.has_field.has_field(3)) {
                  // info is held by reference, so changes made to that object after assignment but
                  // before this call are what get written under tag 3.
                  this.serialize.write_obj(this.info, 3);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Holder for a call whose request carries one integer and whose response returns an error code
    /// plus a list of common_task_info entries.
    /// </summary>
    public class req_task_data
    {
        public class request : SprotoTypeBase {
            /// <summary>
            /// A single tag, 0, so the count is 1.
            /// </summary>
            private static int max_field_count = 1;
            public request() : base(max_field_count) {
            }
            /// <summary>
            /// Decodes immediately; with only one known tag, at most fun_type ends up present.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _fun_type; //tag 0
            public long fun_type {
                set {
                  has_field.set_field(0, true);
                  _fun_type = value;
                }
                get {
                  return _fun_type;
                }
            }
            public bool HasFun_type {
                get {
                    return has_field.has_field(0);
                }
            }

            /// <summary>
            /// Only tag 0 has a case, so a buffer carrying tag 1 or higher goes straight to the
            /// default branch and sets nothing.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        fun_type = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes fun_type under tag 0 only when it was assigned; a request created empty and
            /// never assigned carries no field.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.fun_type, 0);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Two tags: error_code at 0 and the task list at 1.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 2;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;                    //tag 0
            /// <summary>
            /// A list reference that stays null until tag 1 is decoded or the property is assigned.
            /// </summary>
            private List<common_task_info> _task_info;   //tag 1
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public List<common_task_info> task_info {
                set {
                  has_field.set_field(1, true);
                  // The setter stores the caller's list itself, not a copy, so items added to that
                  // list afterwards change what a later encode writes.
                  _task_info = value;
                }
                get {
                  return _task_info;
                }
            }
            /// <summary>
            /// True once tag 1 was decoded or assigned, even if the list assigned was empty or
            /// null; it does not report whether entries exist.
            /// </summary>
            public bool HasTask_info {
                get {
                    return has_field.has_field(1);
                }
            }

            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                      {
                        // read_obj_list returns a List<common_task_info> for tag 1 and replaces
                        // any earlier list, so a second tag 1 in the same buffer would discard the
                        // first list.
                        task_info = this.deserialize.read_obj_list<common_task_info>();//1
                      }
                      break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  // The whole list is written as one field under tag 1 through the generic
                  // write_obj overload that takes the element type.
                  this.serialize.write_obj<common_task_info>(this.task_info, 1);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Holder where the request names its id frdid and the response names it frd_id. Only values
    /// and tag numbers reach the serializer, tag 0 in the request and tag 1 in the response, so the
    /// spelling difference has no effect on the bytes.
    /// </summary>
    public class req_unlock_frd
    {
        /// <summary>
        /// One integer field under tag 0.
        /// </summary>
        public class request : SprotoTypeBase {
            private static int max_field_count = 1;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _frdid;    //tag 0
            public long frdid {
                set {
                  // Assigning 0 here still marks tag 0 present, so the request then carries an
                  // explicit zero rather than omitting the field.
                  has_field.set_field(0, true);
                  _frdid = value;
                }
                get {
                  return _frdid;
                }
            }
            public bool HasFrdid {
                get {
                    return has_field.has_field(0);
                }
            }

            /// <summary>
            /// Reads tag 0 into frdid; every other tag is handed to read_unknow_data.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        frdid = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Returns the result of serialize.close after writing tag 0 if present.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.frdid, 0);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Response with error_code at tag 0 and the id at tag 1; decoding a buffer holding only
        /// tag 0 leaves frd_id 0 and HasFrd_id false.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 2;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;   //tag 0
            private long _frd_id;       //tag 1
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long frd_id {
                set {
                  has_field.set_field(1, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(1);
                }
            }

            /// <summary>
            /// Tag 1 maps to frd_id here, while in the request tag 0 maps to frdid; mixing up the
            /// two decoders would put the id into error_code.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes error_code then frd_id, each only if its presence bit is set.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.frd_id, 1);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Same shape as the previous holder: one id in the request under tag 0, and the response adds
    /// error_code at tag 0, which moves id to tag 1.
    /// </summary>
    public class req_unlock_secretary
    {
        public class request : SprotoTypeBase {
            /// <summary>
            /// One tag in the request.
            /// </summary>
            private static int max_field_count = 1;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _id;   //tag 0
            public long id {
                set {
                  has_field.set_field(0, true);
                  // Setting id to 0 still marks it present, so a decoding peer reports HasId true
                  // with value 0; leave the property unassigned to send no id at all.
                  _id = value;
                }
                get {
                  return _id;
                }
            }
            public bool HasId {
                get {
                    return has_field.has_field(0);
                }
            }

            /// <summary>
            /// A buffer with no tags at all ends the loop at once and leaves id 0 with HasId false.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        id = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// A request built with the parameterless constructor and never assigned encodes no
            /// field, only what open and close produce.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.id, 0);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Two tags; the id is at 1 because error_code occupies 0.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 2;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;   //tag 0
            private long _id;           //tag 1
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long id {
                set {
                  has_field.set_field(1, true);
                  _id = value;
                }
                get {
                  return _id;
                }
            }
            public bool HasId {
                get {
                    return has_field.has_field(1);
                }
            }

            /// <summary>
            /// Example: tag 0 = 0 and tag 1 = 12 give error_code 0 with HasError_code true, and id
            /// 12 with HasId true.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        id = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes tag 0 and then tag 1, each only when present.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.id, 1);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Holder where the request sends lv_count, del_gold and current_times, while the response has
    /// no del_gold and returns lv_count and current_times at tags 1 and 2 after error_code.
    /// </summary>
    public class req_up_frd_exp_data
    {
        public class request : SprotoTypeBase {
            /// <summary>
            /// Three tags, 0 to 2, all integers.
            /// </summary>
            private static int max_field_count = 3;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _lv_count;       //tag 0
            private long _del_gold;       //tag 1
            private long _current_times;  //tag 2
            public long lv_count {
                set {
                  has_field.set_field(0, true);
                  _lv_count = value;
                }
                get {
                  return _lv_count;
                }
            }
            public bool HasLv_count {
                get {
                    return has_field.has_field(0);
                }
            }
            public long del_gold {
                set {
                  // Tag 1 in the request only; the response has no field for it, so this value is
                  // never echoed back.
                  has_field.set_field(1, true);
                  _del_gold = value;
                }
                get {
                  return _del_gold;
                }
            }
            public bool HasDel_gold {
                get {
                    return has_field.has_field(1);
                }
            }
            public long current_times {
                set {
                  has_field.set_field(2, true);
                  _current_times = value;
                }
                get {
                  return _current_times;
                }
            }
            public bool HasCurrent_times {
                get {
                    return has_field.has_field(2);
                }
            }

            /// <summary>
            /// Tags are handled independently; a buffer missing tag 1 leaves del_gold 0 with
            /// HasDel_gold false, which should not be read as an explicit 0.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        lv_count = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        del_gold = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        current_times = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Example: with lv_count 2 and current_times 4 assigned but del_gold not, encode
            /// writes tag 0 = 2 and tag 2 = 4 and skips tag 1.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.lv_count, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.del_gold, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.current_times, 2);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Three tags again, but laid out differently from the request: current_times is tag 2 in
        /// both, while lv_count moves from tag 0 to tag 1.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 3;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;       //tag 0
            private long _lv_count;         //tag 1
            private long _current_times;    //tag 2
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long lv_count {
                set {
                  has_field.set_field(1, true);
                  _lv_count = value;
                }
                get {
                  return _lv_count;
                }
            }
            public bool HasLv_count {
                get {
                    return has_field.has_field(1);
                }
            }
            public long current_times {
                set {
                  has_field.set_field(2, true);
                  _current_times = value;
                }
                get {
                  return _current_times;
                }
            }
            public bool HasCurrent_times {
                get {
                    return has_field.has_field(2);
                }
            }

            /// <summary>
            /// Tag 2 is current_times in both this decoder and the request's, yet tag 1 means
            /// lv_count here and del_gold in the request; the numbers are only meaningful per
            /// class.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        lv_count = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        current_times = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes error_code, lv_count and current_times in tag order, skipping any that were
            /// never assigned or decoded.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.lv_count, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.current_times, 2);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Holder for a call carrying frd_id, id and num; the response repeats all three behind
    /// error_code, so each moves up one tag, from 0-2 to 1-3.
    /// </summary>
    public class req_update_clip_times_data
    {
        public class request : SprotoTypeBase {
            /// <summary>
            /// Three tags for the three integers.
            /// </summary>
            private static int max_field_count = 3;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _frd_id;   //tag 0
            private long _id;       //tag 1
            private long _num;      //tag 2
            public long frd_id {
                set {
                  has_field.set_field(0, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(0);
                }
            }
            public long id {
                set {
                  has_field.set_field(1, true);
                  _id = value;
                }
                get {
                  return _id;
                }
            }
            public bool HasId {
                get {
                    return has_field.has_field(1);
                }
            }
            public long num {
                set {
                  has_field.set_field(2, true);
                  _num = value;
                }
                get {
                  return _num;
                }
            }
            public bool HasNum {
                get {
                    return has_field.has_field(2);
                }
            }

            /// <summary>
            /// Example: tag 0 = 7 and tag 2 = 3 set frd_id 7 and num 3, while id stays 0 with HasId
            /// false.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        id = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        num = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Each of tags 0, 1 and 2 is written only when its presence bit is set, in that order.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.frd_id, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.id, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.num, 2);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Four tags: error_code at 0, then frd_id, id and num at 1, 2 and 3.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 4;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;   //tag 0
            private long _frd_id;       //tag 1
            private long _id;           //tag 2
            private long _num;          //tag 3
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long frd_id {
                set {
                  has_field.set_field(1, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(1);
                }
            }
            public long id {
                set {
                  has_field.set_field(2, true);
                  _id = value;
                }
                get {
                  return _id;
                }
            }
            public bool HasId {
                get {
                    return has_field.has_field(2);
                }
            }
            public long num {
                set {
                  has_field.set_field(3, true);
                  _num = value;
                }
                get {
                  return _num;
                }
            }
            public bool HasNum {
                get {
                    return has_field.has_field(3);
                }
            }

            /// <summary>
            /// Example: a reply carrying tag 0 = 0, tag 2 = 11 and tag 3 = 1 sets error_code, id
            /// and num with their presence bits, while frd_id stays 0 with HasFrd_id false.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        id = this.deserialize.read_integer();//8
                        break;
                    case 3:
                        num = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes up to four integers in tag order; a field decoded earlier keeps its presence
            /// bit, so re-encoding a decoded response writes the same set of tags it received,
            /// unknown tags excepted.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.frd_id, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.id, 2);
                }
                if (this.has_field.has_field(3)) {
                  this.serialize.write_integer(this.num, 3);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Holder for a single integer in the request, returned by the response at tag 1 after
    /// error_code.
    /// </summary>
    public class req_update_fl_video_disc
    {
        public class request : SprotoTypeBase {
            private static int max_field_count = 1;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            /// <summary>
            /// Held as a long like every integer here, so any 64-bit value passes through; nothing
            /// in this class limits it to 0 or 1.
            /// </summary>
            private long _discount_flag;    //tag 0
            public long discount_flag {
                set {
                  has_field.set_field(0, true);
                  _discount_flag = value;
                }
                get {
                  return _discount_flag;
                }
            }
            public bool HasDiscount_flag {
                get {
                    return has_field.has_field(0);
                }
            }

            /// <summary>
            /// Only tag 0 is read into a field; any other tag goes to read_unknow_data.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        discount_flag = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// A zero assigned to discount_flag is still written, because presence comes from the
            /// setter and not from the value.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.discount_flag, 0);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Two tags: error_code at 0 and the returned discount_flag at 1.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 2;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;       //tag 0
            private long _discount_flag;    //tag 1
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long discount_flag {
                set {
                  has_field.set_field(1, true);
                  _discount_flag = value;
                }
                get {
                  return _discount_flag;
                }
            }
            public bool HasDiscount_flag {
                get {
                    return has_field.has_field(1);
                }
            }

            /// <summary>
            /// Tag 1 here and tag 0 in the request both fill a property named discount_flag; only
            /// the tag number decides which field a value lands in.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        discount_flag = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes tags 0 and 1 in order when present and returns the close result.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.discount_flag, 1);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Holder for one integer count in the request, returned by the response at tag 1.
    /// </summary>
    public class req_update_fl_video_watch_count
    {
        public class request : SprotoTypeBase {
            private static int max_field_count = 1;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            /// <summary>
            /// No range check is made on assignment or decode; a negative count would be stored and
            /// encoded as given.
            /// </summary>
            private long _watch_count;    //tag 0
            public long watch_count {
                set {
                  has_field.set_field(0, true);
                  _watch_count = value;
                }
                get {
                  return _watch_count;
                }
            }
            public bool HasWatch_count {
                get {
                    return has_field.has_field(0);
                }
            }

            /// <summary>
            /// Tag 0 fills watch_count; a repeated tag 0 overwrites it, so the last value in the
            /// buffer is kept.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        watch_count = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes watch_count only if assigned or decoded.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.watch_count, 0);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Two tags, with the count at 1 behind error_code.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 2;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;   //tag 0
            private long _watch_count;  //tag 1
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long watch_count {
                set {
                  has_field.set_field(1, true);
                  _watch_count = value;
                }
                get {
                  return _watch_count;
                }
            }
            public bool HasWatch_count {
                get {
                    return has_field.has_field(1);
                }
            }

            /// <summary>
            /// A buffer carrying only tag 1 sets watch_count with its presence bit, while
            /// error_code stays 0 with HasError_code false.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        watch_count = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes error_code then watch_count, skipping whichever lacks a presence bit.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.watch_count, 1);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Largest request in the file with four integer tags. Its response has five tags, adding
    /// error_code at 0, a nested frd_cap_info at 3 and gold at 4, while num is not returned.
    /// </summary>
    public class req_update_frd_cap_data
    {
        public class request : SprotoTypeBase {
            /// <summary>
            /// Four tags, 0 to 3.
            /// </summary>
            private static int max_field_count = 4;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _frd_id;   //tag 0
            private long _cap_id;   //tag 1
            private long _num;      //tag 2
            private long _gold;     //tag 3
            public long frd_id {
                set {
                  has_field.set_field(0, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(0);
                }
            }
            public long cap_id {
                set {
                  has_field.set_field(1, true);
                  _cap_id = value;
                }
                get {
                  return _cap_id;
                }
            }
            public bool HasCap_id {
                get {
                    return has_field.has_field(1);
                }
            }
            public long num {
                set {
                  has_field.set_field(2, true);
                  _num = value;
                }
                get {
                  return _num;
                }
            }
            public bool HasNum {
                get {
                    return has_field.has_field(2);
                }
            }
            public long gold {
                set {
                  // gold uses tag 3 here but tag 4 in the response, where tag 3 holds the nested
                  // info object instead.
                  has_field.set_field(3, true);
                  _gold = value;
                }
                get {
                  return _gold;
                }
            }
            public bool HasGold {
                get {
                    return has_field.has_field(3);
                }
            }

            /// <summary>
            /// Example: tag 1 = 2 and tag 3 = 100 set cap_id 2 and gold 100, while frd_id and num
            /// stay 0 without presence bits.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        cap_id = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        num = this.deserialize.read_integer();//8
                        break;
                    case 3:
                        gold = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes the four integers in tag order; each is skipped unless its setter ran.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.frd_id, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.cap_id, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.num, 2);
                }
                if (this.has_field.has_field(3)) {
                  this.serialize.write_integer(this.gold, 3);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Five tags, the most of any message here; tag 3 is an object and the rest are integers.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 5;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;         //tag 0
            private long _frd_id;             //tag 1
            private long _cap_id;             //tag 2
            /// <summary>
            /// Defaults to null like the other nested info field; HasInfo must be checked before
            /// use.
            /// </summary>
            private frd_cap_info _info;       //tag 3
            private long _gold;               //tag 4
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long frd_id {
                set {
                  has_field.set_field(1, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(1);
                }
            }
            public long cap_id {
                set {
                  has_field.set_field(2, true);
                  _cap_id = value;
                }
                get {
                  return _cap_id;
                }
            }
            public bool HasCap_id {
                get {
                    return has_field.has_field(2);
                }
            }
            public frd_cap_info info {
                set {
                  // Assigning any value, null included, marks tag 3 present, so encode will call
                  // write_obj with it.
                  has_field.set_field(3, true);
                  _info = value;
                }
                get {
                  return _info;
                }
            }
            public bool HasInfo {
                get {
                    return has_field.has_field(3);
                }
            }
            public long gold {
                set {
                  has_field.set_field(4, true);
                  _gold = value;
                }
                get {
                  return _gold;
                }
            }
            public bool HasGold {
                get {
                    return has_field.has_field(4);
                }
            }

            /// <summary>
            /// Integer tags and the object tag share one loop, so the nested object may arrive
            /// before or after gold without changing the result.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        cap_id = this.deserialize.read_integer();//8
                        break;
                    case 3:
                      {
                        // read_obj decodes a full frd_cap_info from the stream for tag 3 and
                        // replaces any object stored earlier.
                        info = this.deserialize.read_obj<frd_cap_info>();//7
                      }
                      break;
                    case 4:
                        gold = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes tags 0 to 4 in order, with the nested object at tag 3 falling between cap_id
            /// and gold in the output.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.frd_id, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.cap_id, 2);
                }
                if (this.has_field.has_field(3)) {
                  // The object is read through the info property at this moment, so the written
                  // content reflects its state now, not its state at assignment.
                  this.serialize.write_obj(this.info, 3);
                }
                if (this.has_field.has_field(4)) {
                  this.serialize.write_integer(this.gold, 4);
                }
              return this.serialize.close();
            }
        }
    }
    /// <summary>
    /// Holder for a call carrying frd_id and clo_id, echoed by the response at tags 1 and 2 behind
    /// error_code.
    /// </summary>
    public class req_update_frd_clo_data
    {
        public class request : SprotoTypeBase {
            /// <summary>
            /// Two tags, 0 and 1.
            /// </summary>
            private static int max_field_count = 2;
            public request() : base(max_field_count) {
            }
            public request(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _frd_id;   //tag 0
            private long _clo_id;   //tag 1
            public long frd_id {
                set {
                  has_field.set_field(0, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(0);
                }
            }
            public long clo_id {
                set {
                  has_field.set_field(1, true);
                  _clo_id = value;
                }
                get {
                  return _clo_id;
                }
            }
            public bool HasClo_id {
                get {
                    return has_field.has_field(1);
                }
            }

            /// <summary>
            /// Tag 0 fills frd_id and tag 1 fills clo_id; anything else goes to read_unknow_data.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        clo_id = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Example: with only clo_id assigned, encode writes tag 1 alone and the receiver's
            /// HasFrd_id stays false.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.frd_id, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.clo_id, 1);
                }
              return this.serialize.close();
            }
        }
        /// <summary>
        /// Three tags, with both ids shifted up by one compared with the request.
        /// </summary>
        public class response : SprotoTypeBase {
            private static int max_field_count = 3;
            public response() : base(max_field_count) {
            }
            public response(byte[] buffer) : base(max_field_count, buffer) {
              decode();
            }
            private long _error_code;   //tag 0
            private long _frd_id;       //tag 1
            private long _clo_id;       //tag 2
            public long error_code {
                set {
                  has_field.set_field(0, true);
                  _error_code = value;
                }
                get {
                  return _error_code;
                }
            }
            public bool HasError_code {
                get {
                    return has_field.has_field(0);
                }
            }
            public long frd_id {
                set {
                  has_field.set_field(1, true);
                  _frd_id = value;
                }
                get {
                  return _frd_id;
                }
            }
            public bool HasFrd_id {
                get {
                    return has_field.has_field(1);
                }
            }
            public long clo_id {
                set {
                  has_field.set_field(2, true);
                  _clo_id = value;
                }
                get {
                  return _clo_id;
                }
            }
            public bool HasClo_id {
                get {
                    return has_field.has_field(2);
                }
            }

            /// <summary>
            /// Example: tag 0 = 0, tag 1 = 4 and tag 2 = 9 give error_code 0, frd_id 4 and clo_id
            /// 9, all three marked present.
            /// </summary>
            protected override void decode () {
              int tag = -1;
              while (-1 != (tag = deserialize.read_tag())) {
                switch (tag)
                {
                    case 0:
                        error_code = this.deserialize.read_integer();//8
                        break;
                    case 1:
                        frd_id = this.deserialize.read_integer();//8
                        break;
                    case 2:
                        clo_id = this.deserialize.read_integer();//8
                        break;
                    default:
                        deserialize.read_unknow_data();
                        break;
                }
              }
            }

            /// <summary>
            /// Writes the three fields in tag order, each only if present, and returns whatever
            /// serialize.close returns.
            /// </summary>
            public override int encode(SprotoStream stream) {
              this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                  this.serialize.write_integer(this.error_code, 0);
                }
                if (this.has_field.has_field(1)) {
                  this.serialize.write_integer(this.frd_id, 1);
                }
                if (this.has_field.has_field(2)) {
                  this.serialize.write_integer(this.clo_id, 2);
                }
              return this.serialize.close();
            }
        }
    }
}
