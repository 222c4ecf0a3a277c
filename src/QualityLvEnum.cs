/*
 * Four quality levels numbered zero to three, Very_Low through High.
 */
using UnityEngine;
using GameNetwork;
using HotUpdateScripts;
 
 
 public enum QualityLvEnum
 {
     Very_Low = 0,
     Low = 1,
     Medium = 2,
     High = 3,
 }
