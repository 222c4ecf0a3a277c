/*
 * Defines the Exercise table row and its manager subclass. With NinoSerialize(false), Nino skips
 * any field without NinoMember, so a new field reaches the data only when it is tagged with an
 * unused index such as 9.
 */
using System;
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TExerciseData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int Type;
        [NinoMember(3)]
        public string Name;
        [NinoMember(4)]
        public string Hobby;
        [NinoMember(5)]
        public int UnlockingLevel;
        [NinoMember(6)]
        public int LiftingValue;
        [NinoMember(7)]
        public int ConsumeGoldCoins;
        [NinoMember(8)]
        public int FinishTime;

        public virtual int Key() { return Id; }
    }

    public class TExerciseDataManager : TNinoManager<TExerciseData, TExerciseDataManager>
    {
        /// <summary>
        /// These two overrides are all the manager adds to TNinoManager.
        /// </summary>
        public override string TableName() { return "d_Exercise.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
