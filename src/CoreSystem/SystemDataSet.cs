/*
 * Holds the system-wide ADV control data and flag set, and exposes the most recently
 * default-constructed instance through the static Save property. The default constructor builds
 * fresh members and then lets the optional AdvEventUser and DefaultNodeEventClass types seed the
 * system flags with this instance, in that order.
 */
using System;
using System.Runtime.Serialization;
using CoreSystem.RootManager;
using CoreSystem.AdvSystem;
using UnityEngine;

namespace CoreSystem
{
    [DataContract]
    public class SystemDataSet
    {
        [DataMember]
        public AdvDataControlSystem advDataControl;

        /// <summary>
        /// すべてのユーザーフラグ
        /// </summary>
        [DataMember]
        public DataFlagSet Flg;

        public SystemDataSet()
        {
            // Save points at this object before its fields are set, so the flag initializers
            // called below can already reach it through Save.
            Update();


            advDataControl = new AdvSystem.AdvDataControlSystem();
            Flg = new DataFlagSet();

            System.Type loadType = null;
            loadType = System.Type.GetType("CoreSystem.AdvSystem.AdvEventUser");
            if (loadType != null)
            {
                AdvEventUserBase adv = System.Activator.CreateInstance(loadType) as AdvEventUserBase;
                adv.InitializationSystemFlags(Flg, this);
            }
            loadType = System.Type.GetType("CoreSystem.RootManager.DefaultNodeEventClass");
            if (loadType != null)
            {
                RootManagerEvent rme = System.Activator.CreateInstance(loadType) as RootManagerEvent;
                rme.InitializationSystemFlags(Flg, this);
            }
        }

        public SystemDataSet(SystemDataSet d)
        {
            // Copies do not update Save, and the DataFlagSet copy constructor leaves
            // DataFlagSet.Instance unchanged.
            advDataControl = new AdvSystem.AdvDataControlSystem(d.advDataControl);
            Flg = new DataFlagSet(d.Flg);
        }

        [IgnoreDataMember]
        public static SystemDataSet Save { get; set; }

        public object OnTestOutPut()
        {
            return this;
        }

        public void Update()
        {
            Save = this;
        }
    }
}
