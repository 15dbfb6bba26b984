/*
 * Bit flags choosing which kinds of database objects are scripted, each member with a Description
 * text. Members combine with bitwise OR and are tested with AND; uint underlies them, and thirty
 * single bits are used, leaving the top two free.
 */
namespace SelsaRen.Script.Enums
{
	using System;
	
	/// <summary>
	/// With Flags, ToString of a combined value lists names: type | table is 1 | 32 = 33 and prints
	/// as "type, table".
	/// </summary>
	[Flags]
	public enum FilterMode : uint
	{
		/// <summary>
		/// Each member is its own power of two, doubling from 1 here to 536870912 for sequence, so
		/// no two share a bit.
		/// </summary>
		[System.ComponentModel.Description("script user difined data types")]
        type = 1,
		[System.ComponentModel.Description("script roles")]
        role = 2,
		[System.ComponentModel.Description("script users")]
        user = 4,
		[System.ComponentModel.Description("script rules")]
        rule = 8,
		[System.ComponentModel.Description("script defaults")]
        defaults = 16,
		[System.ComponentModel.Description("script tables")]
        table = 32,
		[System.ComponentModel.Description("script stored procedures")]
        proc = 64,
		[System.ComponentModel.Description("script views")]
        view = 128,
		[System.ComponentModel.Description("script functions")]
        function = 256,
		[System.ComponentModel.Description("script triggers")]
        trigger = 512,
		[System.ComponentModel.Description("script schemes")]
        schema = 1024,
		[System.ComponentModel.Description("script synonyms")]
        synonym = 2048,
        [System.ComponentModel.Description("script assemblies")]
        assembly = 4096,
        [System.ComponentModel.Description("script fulltext catalogs")]
        fultextcatalog = 8192,
        /// <summary>
        /// This text holds a newline character, as does the one for remoteservicebinding.
        /// </summary>
        [System.ComponentModel.Description("script XML schema\ncollections")]
        xmlschemacollection = 16384,
        [System.ComponentModel.Description("script partition functions")]
        partitionfunction = 32768,
        [System.ComponentModel.Description("script partition schemes")]
        partitionschema = 65536,
        [System.ComponentModel.Description("script DDL triggers")]
        ddltrigger = 131072,
        [System.ComponentModel.Description("script certificates")]
        certificate = 262144,
        [System.ComponentModel.Description("script contracts")]
        contract = 524288,
        [System.ComponentModel.Description("script credentials")]
        credential = 1048576,
        [System.ComponentModel.Description("script event notifications")]
        eventnotification = 2097152,
        [System.ComponentModel.Description("script message types")]
        messagetype = 4194304,
        [System.ComponentModel.Description("script queues")]
        queue = 8388608,
        [System.ComponentModel.Description("script routes")]
        route = 16777216,
        [System.ComponentModel.Description("script services")]
        service = 33554432,
        [System.ComponentModel.Description("script remote service\nbindings")]
        remoteservicebinding = 67108864,
        [System.ComponentModel.Description("script fulltext stoplists")]
        fulltextstoplist = 134217728,
        [System.ComponentModel.Description("search property lists")]
        searchpropertylist = 268435456,
        [System.ComponentModel.Description("sequences")]
        sequence = 536870912,
        /// <summary>
        /// all is 2^30 - 1 = 1073741823, bits 0 through 29 set, exactly the thirty flags above; a
        /// flag added at 1073741824 would lie outside all, and all &amp; ~table drops just table.
        /// </summary>
        [System.ComponentModel.Description("script all object types")]
		all = 1073741823
	}
}
