namespace EncryptPersonsInfo
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="agSP", Name="Preference")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Preference : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PreferenceId
        {
            get
            {
                return _PreferenceId;
            }
            set
            {
                if (_PreferenceId != value)
                {
                    ReportPropertyChanging("PreferenceId");
                    _PreferenceId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "PreferenceId");                    
                    ReportPropertyChanged("PreferenceId");                    
                }
            }
        }
        private int _PreferenceId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AppCode
        {
            get
            {
                return _AppCode;
            }
            set
            {
                ReportPropertyChanging("AppCode");
                _AppCode = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "AppCode");                    
                ReportPropertyChanged("AppCode");                    
            }
        }
        private string _AppCode;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");                    
                ReportPropertyChanged("UserId");                    
            }
        }
        private int _UserId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjId
        {
            get
            {
                return _ProjId;
            }
            set
            {
                ReportPropertyChanging("ProjId");
                _ProjId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "ProjId");                    
                ReportPropertyChanged("ProjId");                    
            }
        }
        private int _ProjId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                ReportPropertyChanging("Code");
                _Code = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Code");                    
                ReportPropertyChanged("Code");                    
            }
        }
        private string _Code;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                ReportPropertyChanging("Value");
                _Value = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Value");                    
                ReportPropertyChanged("Value");                    
            }
        }
        private string _Value;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdateUserId
        {
            get
            {
                return _UpdateUserId;
            }
            set
            {
                ReportPropertyChanging("UpdateUserId");
                _UpdateUserId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "UpdateUserId");                    
                ReportPropertyChanged("UpdateUserId");                    
            }
        }
        private int _UpdateUserId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                ReportPropertyChanging("DateCreated");
                _DateCreated = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "DateCreated");                    
                ReportPropertyChanged("DateCreated");                    
            }
        }
        private global::System.DateTime _DateCreated;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime DateUpdated
        {
            get
            {
                return _DateUpdated;
            }
            set
            {
                ReportPropertyChanging("DateUpdated");
                _DateUpdated = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "DateUpdated");                    
                ReportPropertyChanged("DateUpdated");                    
            }
        }
        private global::System.DateTime _DateUpdated;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> DeptId
        {
            get
            {
                return _DeptId;
            }
            set
            {
                ReportPropertyChanging("DeptId");
                _DeptId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "DeptId");                    
                ReportPropertyChanged("DeptId");                    
            }
        }
        private global::System.Nullable<int> _DeptId;

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new Preference object.
        /// </summary>
        /// <param name="preferenceId">Initial value of the PreferenceId property.</param>
        /// <param name="appCode">Initial value of the AppCode property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="projId">Initial value of the ProjId property.</param>
        /// <param name="code">Initial value of the Code property.</param>
        /// <param name="value">Initial value of the Value property.</param>
        /// <param name="updateUserId">Initial value of the UpdateUserId property.</param>
        /// <param name="dateCreated">Initial value of the DateCreated property.</param>
        /// <param name="dateUpdated">Initial value of the DateUpdated property.</param>
        public static Preference CreatePreference(int preferenceId, string appCode, int userId, int projId, string code, string value, int updateUserId, global::System.DateTime dateCreated, global::System.DateTime dateUpdated)
        {
            Preference preference = new Preference();
            preference.PreferenceId = preferenceId;
            preference.AppCode = appCode;
            preference.UserId = userId;
            preference.ProjId = projId;
            preference.Code = code;
            preference.Value = value;
            preference.UpdateUserId = updateUserId;
            preference.DateCreated = dateCreated;
            preference.DateUpdated = dateUpdated;
            return preference;
        }

        #endregion

    }

    #endregion

}
