/*
 * Describes one map file for the rest of the program: its relative and absolute names, map type,
 * storage folder, indexes into other lists, display flags, preview image and load results. Three
 * constructors fill it: an empty default, one seeded with the file names and folder, and a copy of
 * another record. Properties marked as ignored are left out by the MessagePack and Polenter
 * serializers. Equality, hashing and the text form all rest on FileName.
 */
using AGInterfaces;
using MsgPack.Serialization;
using Polenter.Serialization;
using System;
using System.Drawing;

namespace JallaDex
{
    /// <summary>
    /// Класс информации о мраной карте
    /// </summary>
    public class ClassWithGeneralInformationMap
    {
        /// <summary>
        /// Preview image. The copy constructor shares this reference with its source and does not
        /// clone the bitmap.
        /// </summary>
        private Image _imageMap;

        private String _companySite;

        private String _strLicense;

        private String _UnSerializationFileName;

        private String _MasterName;

        private String _FileName;

        /// <summary>
        /// Индекс по таблице синонимов.
        /// Для синонимов на карте это -2. Нужен для того, чтобы по двойному клике на синониме карты не возвращался селектор карты
        /// </summary>
        private int _IndexImageMap;

        /// <summary>
        /// Starts as AGMapType.NoOpenMap in both non-copy constructors and is carried over by the
        /// copy constructor.
        /// </summary>
        public AGMapType typeMapFile;

        public int IndexArrayHandle;

        private int _LevelOfDetail;

        public double timeLoadMap;

        public String strErrorMessage;

        /// <summary>
        /// true - векторная карта
        /// </summary>
        public bool IsVectorMap;

        public String AbsFileName;

        /// <summary>
        /// Флаг использования карты
        /// </summary>
        private bool _bUseMap;

        private bool _bMapMatching;

        /// <summary>
        /// Флаг использования превышения ограничения скорости
        /// </summary>
        private bool _bSpeedLimit;

        private bool _preloadingMap;



        /// <summary>
        /// Индекс в реплцированном списке
        /// </summary>
        private Int32 _IndexBorderMap;

        private BaseFolderLocalMap _baseFolderLocalMap;

        /// <summary>
        /// Тип карты в интернете
        /// </summary>
        private int _TypeOnLineMap;

        /// <summary>
        /// Зарезервированный паараметр
        /// </summary>
        private int _Reserved;

        /// <summary>
        /// Конструктор по умлочанию
        /// </summary>
        public ClassWithGeneralInformationMap()
        {
            // The file name, company site and license are not assigned here and stay null, so
            // FileName must be set before the object is hashed.
            _LevelOfDetail = 0;
            _bMapMatching = false;

            _UnSerializationFileName = String.Empty;
            IsVectorMap = false;
            TypeOnLineMap = 0;

            typeMapFile = AGMapType.NoOpenMap;
            _MasterName = String.Empty;
            AbsFileName = String.Empty;

            _Reserved = 0;
            IndexArrayHandle = 0;
            _IndexImageMap = 0;
            // A new record is marked as in use, while map matching, speed limit and preloading
            // start switched off.
            _bUseMap = true;
            timeLoadMap = 0.0;
            _preloadingMap = false;

            _IndexBorderMap = 0;
            strErrorMessage = string.Empty;

            // Shell is the default storage folder here; the three-argument constructor takes the
            // folder from its caller instead.
            _baseFolderLocalMap = BaseFolderLocalMap.Shell;

            imageMap = null;
            _bSpeedLimit = false;

        }



        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="AbsFileName"></param>
        /// <param name="baseFolderLocalMap"></param>
        public ClassWithGeneralInformationMap(String FileName, String AbsFileName, BaseFolderLocalMap baseFolderLocalMap)
        {
            // Uses the same defaults as the parameterless constructor, except that the folder and
            // both file names come from the arguments; companySite and strLicense are still left
            // null.
            _LevelOfDetail = 0;
            _UnSerializationFileName = String.Empty;
            // The this. prefix is needed because the parameter has the same name as the property;
            // without it the parameter would be assigned to itself.
            this.baseFolderLocalMap = baseFolderLocalMap;
            _bMapMatching = false;

            IndexBorderMap = 0;
            typeMapFile = AGMapType.NoOpenMap;
            _IndexImageMap = 0;

            IsVectorMap = false;

            IndexArrayHandle = 0;


            timeLoadMap = 0.0;
            strErrorMessage = string.Empty;
            bSpeedLimit = false;
            TypeOnLineMap = 0;
            _preloadingMap = false;
            Reserved = 0;
            imageMap = null;
            MasterName = String.Empty;

            // The this. prefix is needed for the same reason: the parameters FileName and
            // AbsFileName share their names with the members they fill.
            this.FileName = FileName;
            this.AbsFileName = AbsFileName;

            _bUseMap = true;

        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="item"></param>
        public ClassWithGeneralInformationMap(ClassWithGeneralInformationMap item)
        {
            // Copies every field of item, so a null item throws NullReferenceException. String and
            // image references are shared with the source, not duplicated.
            _IndexImageMap = item._IndexImageMap;
            _companySite = item._companySite;
            _MasterName = item._MasterName;
            _Reserved = item._Reserved;
            _bMapMatching = item._bMapMatching;
            _IndexBorderMap = item._IndexBorderMap;
            _LevelOfDetail = item._LevelOfDetail;
            timeLoadMap = item.timeLoadMap;
            _bSpeedLimit = item._bSpeedLimit;
            typeMapFile = item.typeMapFile;
            _preloadingMap = item._preloadingMap;
            IndexArrayHandle = item.IndexArrayHandle;
            _imageMap = item._imageMap;
            _baseFolderLocalMap = item._baseFolderLocalMap;
            TypeOnLineMap = item.TypeOnLineMap;
            _FileName = item._FileName;
            _bUseMap = item._bUseMap;
            strLicense = item.strLicense;
            strErrorMessage = item.strErrorMessage;
            UnSerializationFileName = item.UnSerializationFileName;
            AbsFileName = item.AbsFileName;
            IsVectorMap = item.IsVectorMap;
        }

        /// <summary>
        /// Индекс по таблице синонимов.
        /// Для синонимов на карте это -2. Нужен для того, чтобы по двойному клике на синониме карты не возвращался селектор карты
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public int IndexImageMap
        {
            get { return _IndexImageMap; }
            set { _IndexImageMap = value; }
        }


        /// <summary>
        /// The ignore attributes on this and the next four properties keep the image, site,
        /// license, deserialization file name and master name out of both serialized forms.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public Image imageMap
        {
            get { return _imageMap; }
            set { _imageMap = value; }
        }


        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public String companySite
        {
            get { return _companySite; }
            set { _companySite = value; }
        }


        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public String strLicense
        {
            get { return _strLicense; }
            set { _strLicense = value; }
        }


        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public String UnSerializationFileName
        {
            get { return _UnSerializationFileName; }
            set { _UnSerializationFileName = value; }
        }


        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public String MasterName
        {
            get { return _MasterName; }
            set { _MasterName = value; }
        }


        /// <summary>
        /// Serialized. It is also the key used by Equals, GetHashCode and ToString, so changing it
        /// while the record sits in a hashed collection loses the entry.
        /// </summary>
        public String FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }


        public int LevelOfDetail
        {
            get { return _LevelOfDetail; }
            set { _LevelOfDetail = value; }
        }

        /// <summary>
        /// Флаг использования карты
        /// </summary>
        public bool bUseMap
        {
            get { return _bUseMap; }
            set { _bUseMap = value; }
        }


        public bool bMapMatching
        {
            get { return _bMapMatching; }
            set { _bMapMatching = value; }
        }

        /// <summary>
        /// Флаг использования превышения ограничения скорости
        /// </summary>
        public bool bSpeedLimit
        {
            get { return _bSpeedLimit; }
            set { _bSpeedLimit = value; }
        }


        public bool preloadingMap
        {
            get { return _preloadingMap; }
            set { _preloadingMap = value; }
        }



        /// <summary>
        /// Индекс в реплцированном списке
        /// </summary>
        public Int32 IndexBorderMap
        {
            get { return _IndexBorderMap; }
            set { _IndexBorderMap = value; }
        }


        /// <summary>
        /// Имя из списка директорий в которых храняться карты загрузкой с сервера
        /// </summary>
        public BaseFolderLocalMap baseFolderLocalMap
        {
            get { return _baseFolderLocalMap; }
            set { _baseFolderLocalMap = value; }
        }

        /// <summary>
        /// Тип карты в интернете
        /// </summary>
        public int TypeOnLineMap
        {
            get { return _TypeOnLineMap; }
            set { _TypeOnLineMap = value; }
        }

        /// <summary>
        /// Зарезервированный паараметр
        /// </summary>
        [MessagePackIgnore]
        [Obsolete]
        public int Reserved
        {
            // Ignored only by MessagePack; it has no ExcludeFromSerialization attribute, so the
            // Polenter serializer still writes it.
            get { return _Reserved; }
            set { _Reserved = value; }
        }

        public override bool Equals(object obj)
        {
            // Two records are equal when they name the same file under the same base folder. For
            // example, the same FileName under two different folders compares unequal. The string
            // == operator compares contents ordinally.
            return obj is ClassWithGeneralInformationMap map && map.FileName == FileName && map.baseFolderLocalMap == baseFolderLocalMap;
        }

        public override int GetHashCode()
        {
            // Hashes FileName only. This stays consistent with Equals because equal records always
            // share FileName. Records that differ only by folder land in the same bucket. Throws
            // when FileName is null.
            return FileName.GetHashCode();
        }

        public override string ToString()
        {
            // The text form is the bare FileName, which is null when it was never set.
            return FileName;
        }
    }
}
