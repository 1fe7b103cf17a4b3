/*
 * Fifteen container classes that each load one table of records from a binary asset and serve it
 * through the BaseContainer accessors. Each loadDataFromBin clears its list and map. It then
 * fetches "<BeanTypeName>.bytes" synchronously through ResManager and wraps the bytes in a
 * DataInputStream. Beans are decoded one after another until the stream reports nothing left; each
 * goes into the list in file order and into the map under its key field. getList and getMap hand
 * out those same collection instances, so callers see whatever the latest load left in them. Read
 * failures and missing assets are logged through Debuger rather than thrown, and ReturnObj is
 * called with the same key as LoadObjSync whether or not the asset was found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Data.Containers
{
    /// <summary>
    /// Holds the t_rechargeforeshowBean table. The list keeps file order and the map indexes the
    /// very same bean objects by t_id, so both views share instances.
    /// </summary>
    public class t_rechargeforeshowContainer : BaseContainer
    {
        /// <summary>
        /// The same list instance lives for the whole life of the container. loadDataFromBin
        /// empties and refills it rather than replacing it, so a reference obtained earlier from
        /// getList stays current after a reload.
        /// </summary>
        private List<Beans.t_rechargeforeshowBean> list =
                new List<Beans.t_rechargeforeshowBean>();

        /// <summary>
        /// Keyed by int t_id. Dictionary.Add throws on an id already present, so ids must be unique
        /// within the file for the whole table to load.
        /// </summary>
        private Dictionary<int, Beans.t_rechargeforeshowBean> map =
                new Dictionary<int, Beans.t_rechargeforeshowBean>();

        /// <summary>
        /// Exposes the bean type this container decodes, as an instance field, so each container
        /// object carries its own copy.
        /// </summary>
        public Type BinType = typeof(Beans.t_rechargeforeshowBean);



        /// <summary>
        /// Returns the live list as a non-generic IList, not a copy, so anything changed through it
        /// changes the container's data.
        /// </summary>
        public override IList getList()
        {
            return this.list;
        }

        /// <summary>
        /// Returns the live map as IDictionary. Through that interface, a key of another type, such
        /// as a long instead of an int, finds nothing and yields null, as does an absent id.
        /// </summary>
        public override IDictionary getMap()
        {
            return this.map;
        }

        /// <summary>
        /// Rebuilds the table from scratch. Clearing first means a second call neither appends to
        /// the old rows nor collides with their keys.
        /// </summary>
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            // The asset key is the bean type name plus ".bytes", here
            // "t_rechargeforeshowBean.bytes". The as-cast turns a missing asset, or an object that
            // is not a TextAsset, into null, and that null sends control to the error branch.
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_rechargeforeshowBean).Name + ".bytes", typeof(Beans.t_rechargeforeshowBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    // No record count is read, so the file is a run of back-to-back records and
                    // the loop ends only when Available returns zero. An empty asset leaves both
                    // collections empty and logs nothing.
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_rechargeforeshowBean bean = new Beans.t_rechargeforeshowBean();
                        // Decoding happens before either Add, so a record that throws partway is
                        // never stored, while beans read before it stay in place.
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from decoding or from map.Add ends the loop here. The method
                    // then carries on normally, leaving a partly filled table rather than failing
                    // its caller.
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_rechargeforeshowBean).Name
                    });
                }
                // Reached both after the loop finishes and after a caught exception.
                dataInputStream.Close();
            }
            else
            {
                // The message names the missing .bytes asset. Nothing is thrown, and the container
                // stays empty because both collections were cleared at the start.
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_rechargeforeshowBean).Name + ".bytes"
                });
            }
            // Uses the same key string as LoadObjSync, so the two calls pair up even when the load
            // failed.
            ResManager.Singleton.ReturnObj(typeof(Beans.t_rechargeforeshowBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_recommendBean rows, indexed by int t_id.
    /// </summary>
    public class t_recommendContainer : BaseContainer
    {
        private List<Beans.t_recommendBean> list =
                new List<Beans.t_recommendBean>();

        private Dictionary<int, Beans.t_recommendBean> map =
                new Dictionary<int, Beans.t_recommendBean>();

        public Type BinType = typeof(Beans.t_recommendBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            // Stays null when the asset is missing, which is what routes control to the not-found
            // branch.
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_recommendBean).Name + ".bytes", typeof(Beans.t_recommendBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                // The stream reads from the byte array already held in memory; the TextAsset
                // itself is not touched again.
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_recommendBean bean = new Beans.t_recommendBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // Worked example: records with t_id 5, 9, 5 give a list of three beans but
                        // a map of two. The second 5 is appended to the list before map.Add
                        // throws, and the catch then stops the load.
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_recommendBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_recommendBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_recommendBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_reinBean rows, keyed by int t_id.
    /// </summary>
    public class t_reinContainer : BaseContainer
    {
        private List<Beans.t_reinBean> list =
                new List<Beans.t_reinBean>();

        private Dictionary<int, Beans.t_reinBean> map =
                new Dictionary<int, Beans.t_reinBean>();

        public Type BinType = typeof(Beans.t_reinBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            // The second argument is the bare type name "t_reinBean", without the extension used
            // in the first.
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_reinBean).Name + ".bytes", typeof(Beans.t_reinBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        // A fresh bean is built on every pass, so no two stored entries share an
                        // object.
                        Beans.t_reinBean bean = new Beans.t_reinBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    // Logs two items, the exception text and the table name, so the log shows
                    // which container failed.
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_reinBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_reinBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_reinBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Loads t_rideBean rows. Unlike most tables here, its map uses a string key.
    /// </summary>
    public class t_rideContainer : BaseContainer
    {
        private List<Beans.t_rideBean> list =
                new List<Beans.t_rideBean>();

        /// <summary>
        /// Keyed by string t_id under the default comparer, which is ordinal and case-sensitive, so
        /// "A1" and "a1" are separate entries.
        /// </summary>
        private Dictionary<string, Beans.t_rideBean> map =
                new Dictionary<string, Beans.t_rideBean>();

        public Type BinType = typeof(Beans.t_rideBean);



        public override IList getList()
        {
            return this.list;
        }

        /// <summary>
        /// Through IDictionary, an int key finds nothing here and yields null, because the keys are
        /// strings.
        /// </summary>
        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_rideBean).Name + ".bytes", typeof(Beans.t_rideBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_rideBean bean = new Beans.t_rideBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // A null t_id makes Add throw ArgumentNullException, which the catch turns
                        // into a logged error that ends the load.
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_rideBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_rideBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_rideBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_robotBean rows, keyed by int t_id.
    /// </summary>
    public class t_robotContainer : BaseContainer
    {
        private List<Beans.t_robotBean> list =
                new List<Beans.t_robotBean>();

        private Dictionary<int, Beans.t_robotBean> map =
                new Dictionary<int, Beans.t_robotBean>();

        public Type BinType = typeof(Beans.t_robotBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        /// <summary>
        /// While this runs, the list and map hold only the beans decoded so far, since they are
        /// refilled in place.
        /// </summary>
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            // The name comes from typeof(...).Name, so renaming the bean class changes which asset
            // is requested.
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_robotBean).Name + ".bytes", typeof(Beans.t_robotBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_robotBean bean = new Beans.t_robotBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // When all ids are distinct, list and map end with equal counts; for
                        // example, 40 records give Count 40 in both.
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_robotBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_robotBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_robotBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_robot_aiBean rows, keyed by int t_id.
    /// </summary>
    public class t_robot_aiContainer : BaseContainer
    {
        private List<Beans.t_robot_aiBean> list =
                new List<Beans.t_robot_aiBean>();

        private Dictionary<int, Beans.t_robot_aiBean> map =
                new Dictionary<int, Beans.t_robot_aiBean>();

        public Type BinType = typeof(Beans.t_robot_aiBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_robot_aiBean).Name + ".bytes", typeof(Beans.t_robot_aiBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    // Each pass must consume exactly one record. Otherwise the next LoadData
                    // starts mid-record and the rest of the table is misread.
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_robot_aiBean bean = new Beans.t_robot_aiBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_robot_aiBean).Name
                    });
                }
                // Closes the stream on both the normal and the caught-exception paths.
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_robot_aiBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_robot_aiBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_role_aiBean rows, keyed by int t_id.
    /// </summary>
    public class t_role_aiContainer : BaseContainer
    {
        private List<Beans.t_role_aiBean> list =
                new List<Beans.t_role_aiBean>();

        private Dictionary<int, Beans.t_role_aiBean> map =
                new Dictionary<int, Beans.t_role_aiBean>();

        public Type BinType = typeof(Beans.t_role_aiBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            // Both collections are cleared together so they never mix rows from two different
            // loads.
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_role_aiBean).Name + ".bytes", typeof(Beans.t_role_aiBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_role_aiBean bean = new Beans.t_role_aiBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // The map entry points at the same bean object as the list entry, so a
                        // change made through one view shows in the other.
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_role_aiBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_role_aiBean).Name + ".bytes"
                });
            }
            // Still called when the asset was never obtained, keeping this call matched to the
            // earlier LoadObjSync.
            ResManager.Singleton.ReturnObj(typeof(Beans.t_role_aiBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_sceneeffectBean rows, keyed by int t_id.
    /// </summary>
    public class t_sceneeffectContainer : BaseContainer
    {
        private List<Beans.t_sceneeffectBean> list =
                new List<Beans.t_sceneeffectBean>();

        private Dictionary<int, Beans.t_sceneeffectBean> map =
                new Dictionary<int, Beans.t_sceneeffectBean>();

        public Type BinType = typeof(Beans.t_sceneeffectBean);



        /// <summary>
        /// The list index is the record's position in the file, not its id; the third record is at
        /// index 2.
        /// </summary>
        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            // Loads the asset synchronously, so the whole file is fetched before decoding starts.
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_sceneeffectBean).Name + ".bytes", typeof(Beans.t_sceneeffectBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_sceneeffectBean bean = new Beans.t_sceneeffectBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    // After an error, the beans decoded before the failing record remain available
                    // to callers.
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_sceneeffectBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_sceneeffectBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_sceneeffectBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_sensitive_wordBean rows, keyed by int t_id.
    /// </summary>
    public class t_sensitive_wordContainer : BaseContainer
    {
        private List<Beans.t_sensitive_wordBean> list =
                new List<Beans.t_sensitive_wordBean>();

        private Dictionary<int, Beans.t_sensitive_wordBean> map =
                new Dictionary<int, Beans.t_sensitive_wordBean>();

        public Type BinType = typeof(Beans.t_sensitive_wordBean);



        public override IList getList()
        {
            return this.list;
        }

        /// <summary>
        /// Lookups should go through the map, since the list is in file order and is not sorted by
        /// id.
        /// </summary>
        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_sensitive_wordBean).Name + ".bytes", typeof(Beans.t_sensitive_wordBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    // The loop is the only exit from decoding besides an exception, so a truncated
                    // final record is reported through the catch below.
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_sensitive_wordBean bean = new Beans.t_sensitive_wordBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_sensitive_wordBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_sensitive_wordBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_sensitive_wordBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_serialBean rows, keyed by int t_id.
    /// </summary>
    public class t_serialContainer : BaseContainer
    {
        private List<Beans.t_serialBean> list =
                new List<Beans.t_serialBean>();

        private Dictionary<int, Beans.t_serialBean> map =
                new Dictionary<int, Beans.t_serialBean>();

        public Type BinType = typeof(Beans.t_serialBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            // The key string is built the same way again for ReturnObj at the end of the method,
            // and the two must stay identical.
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_serialBean).Name + ".bytes", typeof(Beans.t_serialBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_serialBean bean = new Beans.t_serialBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // Example: a file holding t_id 1 and 2 leaves map[1] and map[2] pointing
                        // at list[0] and list[1].
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_serialBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_serialBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_serialBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_serial_bubbleBean rows, keyed by int t_id.
    /// </summary>
    public class t_serial_bubbleContainer : BaseContainer
    {
        private List<Beans.t_serial_bubbleBean> list =
                new List<Beans.t_serial_bubbleBean>();

        private Dictionary<int, Beans.t_serial_bubbleBean> map =
                new Dictionary<int, Beans.t_serial_bubbleBean>();

        public Type BinType = typeof(Beans.t_serial_bubbleBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_serial_bubbleBean).Name + ".bytes", typeof(Beans.t_serial_bubbleBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    // If the very first record throws, both collections end up empty, because they
                    // were cleared before reading.
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_serial_bubbleBean bean = new Beans.t_serial_bubbleBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_serial_bubbleBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                // No exception reaches the caller, so only the log shows that the table is
                // missing.
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_serial_bubbleBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_serial_bubbleBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Same loading scheme for t_signdayrewardBean rows, keyed by int t_id.
    /// </summary>
    public class t_signdayrewardContainer : BaseContainer
    {
        private List<Beans.t_signdayrewardBean> list =
                new List<Beans.t_signdayrewardBean>();

        private Dictionary<int, Beans.t_signdayrewardBean> map =
                new Dictionary<int, Beans.t_signdayrewardBean>();

        public Type BinType = typeof(Beans.t_signdayrewardBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        /// <summary>
        /// Each call reads and decodes the entire asset again; this class keeps no cached byte
        /// array between calls.
        /// </summary>
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_signdayrewardBean).Name + ".bytes", typeof(Beans.t_signdayrewardBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_signdayrewardBean bean = new Beans.t_signdayrewardBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // A repeated t_id stops the whole load at that record, so later rows are
                        // also missing from both collections.
                        this.map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_signdayrewardBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_signdayrewardBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_signdayrewardBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Loads t_skillBean rows, indexed in the map by t_skill_id rather than t_id.
    /// </summary>
    public class t_skillContainer : BaseContainer
    {
        private List<Beans.t_skillBean> list =
                new List<Beans.t_skillBean>();

        /// <summary>
        /// String keys under the default ordinal comparer, so skill ids must match exactly,
        /// including letter case.
        /// </summary>
        private Dictionary<string, Beans.t_skillBean> map =
                new Dictionary<string, Beans.t_skillBean>();

        public Type BinType = typeof(Beans.t_skillBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_skillBean).Name + ".bytes", typeof(Beans.t_skillBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_skillBean bean = new Beans.t_skillBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // Uses t_skill_id as the key. A null or repeated value throws, and the
                        // catch below ends the load.
                        this.map.Add(bean.t_skill_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_skillBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_skillBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_skillBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Loads t_skill_btnBean rows, indexed by t_type_id rather than t_id.
    /// </summary>
    public class t_skill_btnContainer : BaseContainer
    {
        private List<Beans.t_skill_btnBean> list =
                new List<Beans.t_skill_btnBean>();

        /// <summary>
        /// The int key is t_type_id, so only one bean can be stored per type id; a second bean with
        /// the same t_type_id stops the load.
        /// </summary>
        private Dictionary<int, Beans.t_skill_btnBean> map =
                new Dictionary<int, Beans.t_skill_btnBean>();

        public Type BinType = typeof(Beans.t_skill_btnBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_skill_btnBean).Name + ".bytes", typeof(Beans.t_skill_btnBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_skill_btnBean bean = new Beans.t_skill_btnBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // Lookups must pass a t_type_id, not any other field of the row.
                        this.map.Add(bean.t_type_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_skill_btnBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_skill_btnBean).Name + ".bytes"
                });
            }
            ResManager.Singleton.ReturnObj(typeof(Beans.t_skill_btnBean).Name + ".bytes");
        }

    }
}
namespace Data.Containers
{
    /// <summary>
    /// Loads t_skill_effectBean rows, indexed by int t_skill_effect_id.
    /// </summary>
    public class t_skill_effectContainer : BaseContainer
    {
        private List<Beans.t_skill_effectBean> list =
                new List<Beans.t_skill_effectBean>();

        private Dictionary<int, Beans.t_skill_effectBean> map =
                new Dictionary<int, Beans.t_skill_effectBean>();

        public Type BinType = typeof(Beans.t_skill_effectBean);



        public override IList getList()
        {
            return this.list;
        }

        public override IDictionary getMap()
        {
            return this.map;
        }

        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] bytes = null;
            TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(Beans.t_skill_effectBean).Name + ".bytes", typeof(Beans.t_skill_effectBean).Name, null) as TextAsset;
            if (obj != null)
            {
                bytes = obj.bytes;
            }
            if (bytes != null)
            {
                DataInputStream dataInputStream = new DataInputStream(bytes);
                try
                {
                    while (dataInputStream.Available() != 0)
                    {
                        Beans.t_skill_effectBean bean = new Beans.t_skill_effectBean();
                        bean.LoadData(dataInputStream);
                        this.list.Add(bean);
                        // The key is t_skill_effect_id, so uniqueness is required on that field.
                        this.map.Add(bean.t_skill_effect_id, bean);
                    }
                }
                catch (Exception ex)
                {
                    Debuger.Err(new object[]
                    {
				"import data error: " + ex.ToString(),
				typeof(Beans.t_skill_effectBean).Name
                    });
                }
                dataInputStream.Close();
            }
            else
            {
                Debuger.Err(new object[]
                {
			"找不到配置数据：" + typeof(Beans.t_skill_effectBean).Name + ".bytes"
                });
            }
            // Pairs with the LoadObjSync call above under the key "t_skill_effectBean.bytes".
            ResManager.Singleton.ReturnObj(typeof(Beans.t_skill_effectBean).Name + ".bytes");
        }

    }
}
