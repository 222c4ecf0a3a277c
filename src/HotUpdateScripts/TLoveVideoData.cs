/*
 * Maps a LoveVideo row, RoleId and RoleLv with VideoPath, VideoTitle, Cover and
 * UnlockingCondition, and a manager that points TNinoManager at "d_LoveVideo.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TLoveVideoData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        /// <summary>
        /// RoleId and RoleLv are plain ints; this class resolves neither of them to another table.
        /// </summary>
        [NinoMember(2)]
        public int RoleId;
        [NinoMember(3)]
        public int RoleLv;
        [NinoMember(4)]
        public string VideoPath;
        [NinoMember(5)]
        public string VideoTitle;
        [NinoMember(6)]
        public string Cover;
        [NinoMember(7)]
        public int UnlockingCondition;

        public virtual int Key() { return Id; }
    }

    public class TLoveVideoDataManager : TNinoManager<TLoveVideoData, TLoveVideoDataManager>
    {
        public override string TableName() { return "d_LoveVideo.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
