namespace lanvalin
{
    using System.Data.Objects;
    using System.Data.EntityClient;

    /// <summary>
    /// Object context for the membership database; every constructor uses the container name
    /// "dataEntities" and turns lazy loading on.
    /// </summary>
    public class dataEntities : ObjectContext
    {

        #region 构造函数将EntityClient用于默认连接，关闭对象跟踪、保留更改和延迟加载。

        /// <summary>
        /// Initializes a new dataEntities object using the connection string found in the 'dataEntities' section of the application configuration file.
        /// </summary>
        public dataEntities()
            : base("name=dataEntities", "dataEntities")
        {
            // Lazy loading lets navigation properties fetch related rows on first access while
            // this context is alive.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new dataEntities object.
        /// </summary>
        public dataEntities(string connectionString)
            : base(connectionString, "dataEntities")
        {
            // Same container as the default constructor; only the connection source differs.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new dataEntities object.
        /// </summary>
        public dataEntities(EntityConnection connection)
            : base(connection, "dataEntities")
        {
            // The context uses the given connection instead of opening its own from the
            // configuration file.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion
        #region ObjectSet 属性

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<operatorTable> operatorTableSet
        {
            get
            {
                // Each set is created on first access and then cached, so repeated reads return
                // the same ObjectSet for this context.
                if ((_operatorTableSet == null))
                {
                    _operatorTableSet = base.CreateObjectSet<operatorTable>("operatorTableSet");
                }
                return _operatorTableSet;
            }
        }
        private ObjectSet<operatorTable> _operatorTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<vip_UserTable> vip_UserTableSet
        {
            get
            {
                if ((_vip_UserTableSet == null))
                {
                    _vip_UserTableSet = base.CreateObjectSet<vip_UserTable>("vip_UserTableSet");
                }
                return _vip_UserTableSet;
            }
        }
        private ObjectSet<vip_UserTable> _vip_UserTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<vip_planTable> vip_planTableSet
        {
            get
            {
                if ((_vip_planTableSet == null))
                {
                    _vip_planTableSet = base.CreateObjectSet<vip_planTable>("vip_planTableSet");
                }
                return _vip_planTableSet;
            }
        }
        private ObjectSet<vip_planTable> _vip_planTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<sellTable> sellTableSet
        {
            get
            {
                if ((_sellTableSet == null))
                {
                    _sellTableSet = base.CreateObjectSet<sellTable>("sellTableSet");
                }
                return _sellTableSet;
            }
        }
        private ObjectSet<sellTable> _sellTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<rechargeTable> rechargeTableSet
        {
            get
            {
                if ((_rechargeTableSet == null))
                {
                    _rechargeTableSet = base.CreateObjectSet<rechargeTable>("rechargeTableSet");
                }
                return _rechargeTableSet;
            }
        }
        private ObjectSet<rechargeTable> _rechargeTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<pointsTable> pointsTableSet
        {
            get
            {
                if ((_pointsTableSet == null))
                {
                    _pointsTableSet = base.CreateObjectSet<pointsTable>("pointsTableSet");
                }
                return _pointsTableSet;
            }
        }
        private ObjectSet<pointsTable> _pointsTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<logTable> logTableSet
        {
            get
            {
                if ((_logTableSet == null))
                {
                    _logTableSet = base.CreateObjectSet<logTable>("logTableSet");
                }
                return _logTableSet;
            }
        }
        private ObjectSet<logTable> _logTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<vip_countProductTable> vip_countProductTableSet
        {
            get
            {
                if ((_vip_countProductTableSet == null))
                {
                    _vip_countProductTableSet = base.CreateObjectSet<vip_countProductTable>("vip_countProductTableSet");
                }
                // Returns the cached set; the name passed to CreateObjectSet must match the entity
                // set name in the model.
                return _vip_countProductTableSet;
            }
        }
        private ObjectSet<vip_countProductTable> _vip_countProductTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<pd_pdsTable> pd_pdsTableSet
        {
            get
            {
                if ((_pd_pdsTableSet == null))
                {
                    _pd_pdsTableSet = base.CreateObjectSet<pd_pdsTable>("pd_pdsTableSet");
                }
                return _pd_pdsTableSet;
            }
        }
        private ObjectSet<pd_pdsTable> _pd_pdsTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<sellDetails> sellDetailsSet
        {
            get
            {
                if ((_sellDetailsSet == null))
                {
                    _sellDetailsSet = base.CreateObjectSet<sellDetails>("sellDetailsSet");
                }
                return _sellDetailsSet;
            }
        }
        private ObjectSet<sellDetails> _sellDetailsSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<pd_cpdsTable> pd_cpdsTableSet
        {
            get
            {
                if ((_pd_cpdsTableSet == null))
                {
                    _pd_cpdsTableSet = base.CreateObjectSet<pd_cpdsTable>("pd_cpdsTableSet");
                }
                return _pd_cpdsTableSet;
            }
        }
        private ObjectSet<pd_cpdsTable> _pd_cpdsTableSet;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<settings> settingsSet
        {
            get
            {
                if ((_settingsSet == null))
                {
                    _settingsSet = base.CreateObjectSet<settings>("settingsSet");
                }
                return _settingsSet;
            }
        }
        private ObjectSet<settings> _settingsSet;

        #endregion
        #region AddTo方法

        /// <summary>
        /// 用于将新对象添加到 operatorTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTooperatorTableSet(operatorTable operatorTable)
        {
            // Marks the object as added; nothing is written until the context saves changes.
            base.AddObject("operatorTableSet", operatorTable);
        }

        /// <summary>
        /// 用于将新对象添加到 vip_UserTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTovip_UserTableSet(vip_UserTable vip_UserTable)
        {
            base.AddObject("vip_UserTableSet", vip_UserTable);
        }

        /// <summary>
        /// 用于将新对象添加到 vip_planTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTovip_planTableSet(vip_planTable vip_planTable)
        {
            base.AddObject("vip_planTableSet", vip_planTable);
        }

        /// <summary>
        /// 用于将新对象添加到 sellTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTosellTableSet(sellTable sellTable)
        {
            base.AddObject("sellTableSet", sellTable);
        }

        /// <summary>
        /// 用于将新对象添加到 rechargeTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTorechargeTableSet(rechargeTable rechargeTable)
        {
            base.AddObject("rechargeTableSet", rechargeTable);
        }

        /// <summary>
        /// 用于将新对象添加到 pointsTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTopointsTableSet(pointsTable pointsTable)
        {
            base.AddObject("pointsTableSet", pointsTable);
        }

        /// <summary>
        /// 用于将新对象添加到 logTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTologTableSet(logTable logTable)
        {
            base.AddObject("logTableSet", logTable);
        }

        /// <summary>
        /// 用于将新对象添加到 vip_countProductTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTovip_countProductTableSet(vip_countProductTable vip_countProductTable)
        {
            // The set name string must match the model; a misspelt name fails at run time, not at
            // compile time.
            base.AddObject("vip_countProductTableSet", vip_countProductTable);
        }

        /// <summary>
        /// 用于将新对象添加到 pd_pdsTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTopd_pdsTableSet(pd_pdsTable pd_pdsTable)
        {
            base.AddObject("pd_pdsTableSet", pd_pdsTable);
        }

        /// <summary>
        /// 用于将新对象添加到 sellDetailsSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTosellDetailsSet(sellDetails sellDetails)
        {
            // Added sale lines are inserted only when the context saves, together with other
            // pending changes.
            base.AddObject("sellDetailsSet", sellDetails);
        }

        /// <summary>
        /// 用于将新对象添加到 pd_cpdsTableSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTopd_cpdsTableSet(pd_cpdsTable pd_cpdsTable)
        {
            base.AddObject("pd_cpdsTableSet", pd_cpdsTable);
        }

        /// <summary>
        /// 用于将新对象添加到 settingsSet EntitySet 的已弃用方法。请考虑改用 .Add 方法。
        /// </summary>
        public void AddTosettingsSet(settings settings)
        {
            base.AddObject("settingsSet", settings);
        }

        #endregion
    }
}
