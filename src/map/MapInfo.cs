/*
 * protobuf-net contracts for map data. MapInfo carries the grid width and height in cells plus a
 * list of MapCell entries, each with integer x and y and an optional attr. VectorCell holds three
 * floats. The ProtoMember numbers are the wire tags, so changing one breaks reading of data that
 * was already written. Each class keeps an extension object, so fields unknown to this contract
 * are held on read and written back out.
 */
using System;
using System.Collections.Generic;
namespace map
{
	#region cell
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapCell")]
	public class MapCell : global::ProtoBuf.IExtensible
	{
		private int _x;
		/// <summary>
		/// IsRequired makes x written even when it is 0. With TwosComplement a negative coordinate
		/// is sign-extended and takes ten bytes as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y;
		/// <summary>
		/// y follows the same rules as x: it is required and encoded as a plain varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		private int _attr = default(int);
		/// <summary>
		/// The default of 0 is not written, so an attr of 0 takes no bytes and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int attr
		{
			get { return _attr; }
			set { _attr = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The extension store is created only when createIfMissing is true; otherwise it can stay
		/// null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	#endregion cell

	#region mapInfo
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInfo")]
	public class MapInfo : global::ProtoBuf.IExtensible
	{
		private int _cellNumW;
		/// <summary>
		/// cellNumW and cellNumH are separate required fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cellNumW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cellNumW
		{
			get { return _cellNumW; }
			set { _cellNumW = value; }
		}
		private int _cellNumH;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cellNumH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cellNumH
		{
			get { return _cellNumH; }
			set { _cellNumH = value; }
		}
		/// <summary>
		/// The list is readonly and has only a getter, so protobuf-net adds decoded cells to this
		/// existing list and it is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MapCell> _cells = new global::System.Collections.Generic.List<MapCell>();
		[global::ProtoBuf.ProtoMember(3, Name=@"cells", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MapCell> cells
		{
			get { return _cells; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	#endregion mapInfo

    #region vector
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"VectorCell")]
    public class VectorCell : global::ProtoBuf.IExtensible
    {
        private float _x;
        /// <summary>
        /// FixedSize stores each float as four bytes, so a VectorCell body is always three tagged
        /// four-byte values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        private float _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        private float _z;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float z
        {
            get { return _z; }
            set { _z = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion 
}
