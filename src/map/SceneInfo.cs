/*
 * Defines protobuf-net messages for a saved map layout. MapObjectInfo holds a repeated list of
 * ObjectCell entries, each with an object name, position, scale and angle vectors, plus an
 * attribute type. Each class keeps an IExtension, so fields with unknown tags are kept across a
 * read and write.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace map
{
    [Serializable]
    [ProtoContract(Name = @"ObjectCell")]
    public class ObjectCell : IExtensible
    {
        private string _objectName;
        /// <summary>
        /// Tags 1 to 5 are the wire identity of these fields, so renumbering them breaks reading
        /// existing data. IsRequired makes protobuf-net write each field even when it holds its
        /// default value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"objectName", DataFormat = DataFormat.Default)]
        public string objectName
        {
            get { return _objectName; }
            set { _objectName = value; }
        }

        private VectorCell _objectPosition;
        [ProtoMember(2, IsRequired = true, Name = @"objectPosition", DataFormat = DataFormat.Default)]
        public VectorCell objectPosition
        {
            get { return _objectPosition; }
            set { _objectPosition = value; }
        }

        private VectorCell _objectScale;
        [ProtoMember(3, IsRequired = true, Name = @"objectScale", DataFormat = DataFormat.Default)]
        public VectorCell objectScale
        {
            get { return _objectScale; }
            set { _objectScale = value; }
        }

        private VectorCell _objectAngle;
        [ProtoMember(4, IsRequired = true, Name = @"objectAngle", DataFormat = DataFormat.Default)]
        public VectorCell objectAngle
        {
            get { return _objectAngle; }
            set { _objectAngle = value; }
        }

        private int _attribType;
        /// <summary>
        /// TwosComplement encodes as a plain varint, so a negative value takes ten bytes on the
        /// wire.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"attribType", DataFormat = DataFormat.TwosComplement)]
        public int attribType
        {
            get { return _attribType; }
            set { _attribType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Creates the extension store only when createIfMissing is true; otherwise it may
            // return null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = @"MapObjectInfo")]
    public class MapObjectInfo : IExtensible
    {
        /// <summary>
        /// Read-only and never null. protobuf-net adds deserialized cells into this existing list
        /// instead of replacing it.
        /// </summary>
        private readonly List<ObjectCell> _ObjectSave = new List<ObjectCell>();
        [ProtoMember(1, Name = @"ObjectSave", DataFormat = DataFormat.Default)]
        public List<ObjectCell> ObjectSave
        {
            get { return _ObjectSave; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
