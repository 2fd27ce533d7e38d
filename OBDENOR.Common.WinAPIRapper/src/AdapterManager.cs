/*
 * Reads local network adapter data through three native Windows interfaces: the IP helper adapter
 * list, an ARP request, and NetBIOS adapter status. The two list methods follow one pattern. They
 * probe GetAdaptersInfo with a buffer for one record and grow it to the size the call reports.
 * They then walk the linked records inside that single buffer, keep Ethernet entries only, and
 * free the buffer once at the end. Every method formats hardware bytes the same way, as two-digit
 * uppercase hex joined by hyphens. When a native call returns an error code, each method returns
 * an empty result.
 */
using System;
using System.Net;
using System.Collections;
using System.Runtime.InteropServices;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、ネットワークインタフェースの管理を行います。
	/// </summary>
	public class AdapterManager
	{
		/// <summary>
		/// Asks for the hardware address of an IPv4 destination; PhyAddrLen goes in as the buffer
		/// size and comes back as the number of bytes written into pMacAddr.
		/// </summary>
		[DllImport("iphlpapi.dll", CharSet=CharSet.Ansi, EntryPoint="SendARP")]
		private static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);

		/// <summary>
		/// Fills the caller's buffer with a chain of adapter records; if the buffer is too small it
		/// returns ERROR_BUFFER_OVERFLOW and writes the needed byte count back through pBufOutLen.
		/// </summary>
		[DllImport("iphlpapi.dll", CharSet=CharSet.Ansi, EntryPoint="GetAdaptersInfo")]
		private static extern int GetAdaptersInfo(
				IntPtr pAdapterInfo,
				ref long pBufOutLen);

		/// <summary>
		/// Runs the single NetBIOS command described by the control block and returns its result
		/// code.
		/// </summary>
		[DllImport("netapi32.dll", CharSet=CharSet.Ansi, EntryPoint="Netbios")]
		private static extern int Netbios(ref NCB ncb);

		#region 構造体宣言
		/// <summary>
		/// Managed mirror of the NetBIOS control block; GetAdapterAddress2 reuses one instance for
		/// the enumerate, reset and status commands, changing only the command, adapter number,
		/// call name and buffer between calls.
		/// </summary>
		private struct NCB
		{
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_command;
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_retcode;
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_lsn;
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_num;
			public IntPtr		ncb_buffer;
			[MarshalAs(UnmanagedType.I2)]
			public ushort		ncb_length;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=NCBNAMSZ)]
			public byte[]		ncb_callname;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=NCBNAMSZ)]
			public byte[]		ncb_name;
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_rto;
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_sto;
			public IntPtr		ncb_post;
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_lana_num;
			[MarshalAs(UnmanagedType.I1)]
			public byte			ncb_cmd_cplt;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
			public byte[]		ncb_reserve;
			public IntPtr		ncb_event;
		}

		/// <summary>
		/// One adapter record as GetAdaptersInfo lays it out; Next points to the following record
		/// in the same buffer and is zero on the last one, which ends the walk in both list
		/// methods.
		/// </summary>
		private struct IP_ADAPTER_INFO
		{
			public IntPtr		Next;
			[MarshalAs(UnmanagedType.I4)]
			public int			ComboIndex;
			/// <summary>
			/// The +4 matches the native array size, so the fields after each fixed text field land
			/// at the right offsets.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_ADAPTER_NAME_LENGTH + 4)]
			public string		AdapterName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_ADAPTER_DESCRIPTION_LENGTH + 4)]
			public string		AdapterDescription;
			[MarshalAs(UnmanagedType.U4)]
			public uint			AddressLength;
			/// <summary>
			/// Room for up to eight bytes; only the first AddressLength of them are formatted.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=MAX_ADAPTER_ADDRESS_LENGTH)]
			public byte[]		Address;
			[MarshalAs(UnmanagedType.I4)]
			public int			Index;
			[MarshalAs(UnmanagedType.U4)]
			public uint			Type;
			[MarshalAs(UnmanagedType.U4)]
			public uint			DhcpEnabled;
			public IntPtr		CurrentIpAddress;
			/// <summary>
			/// Only IpAddressList.IpAddress is read here, which is the adapter's first address;
			/// further entries behind its Next pointer are not followed.
			/// </summary>
			public IP_ADDR_STRING IpAddressList;
			public IP_ADDR_STRING GatewayList;
			public IP_ADDR_STRING DhcpServer;
			public bool			HaveWins;
			public IP_ADDR_STRING PrimaryWinsServer;
			public IP_ADDR_STRING SecondaryWinsServer;
			public int			LeaseObtained;
			public int			LeaseExpires;
		}

		private struct IP_ADDR_STRING
		{
			public IntPtr		Next;
			public IP_ADDRESS_STRING IpAddress;
			public IP_ADDRESS_STRING Mask;
			public int			Context;
		}

		/// <summary>
		/// Sixteen characters fit the longest dotted IPv4 text, 15 characters, plus its terminator.
		/// </summary>
		private struct IP_ADDRESS_STRING
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string		Address;
		}

		/// <summary>
		/// Reply buffer of NCBENUM: length tells how many leading entries of lana hold adapter
		/// numbers.
		/// </summary>
		private struct LANA_ENUM
		{
			[MarshalAs(UnmanagedType.I1)]
			public byte			length;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=MAX_LANA)]
			public byte[]		lana;
		}

		private struct NAME_BUFFER
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=NCBNAMSZ)]
			public byte[]		name;
			[MarshalAs(UnmanagedType.I1)]
			public byte			name_num;
			[MarshalAs(UnmanagedType.I1)]
			public byte			name_flags;
		}

		/// <summary>
		/// Fixed head of the NCBASTAT reply; of its fields, only the six adapter_address bytes are
		/// read.
		/// </summary>
		private struct ADAPTER_STATUS
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
			public byte[]		adapter_address;
			[MarshalAs(UnmanagedType.I1)]
			public byte			rev_major;
			[MarshalAs(UnmanagedType.I1)]
			public byte			reserved0;
			[MarshalAs(UnmanagedType.I1)]
			public byte			adapter_type;
			[MarshalAs(UnmanagedType.I1)]
			public byte			rev_minor;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		duration;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		frmr_recv;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		frmr_xmit;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		iframe_recv_err;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		xmit_aborts;
			[MarshalAs(UnmanagedType.U4)]
			public uint			xmit_success;
			[MarshalAs(UnmanagedType.U4)]
			public uint			recv_success;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		iframe_xmit_err;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		recv_buff_unavail;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		t1_timeouts;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		ti_timeouts;
			[MarshalAs(UnmanagedType.U4)]
			public uint			reserved1;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		free_ncbs;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		max_cfg_ncbs;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		max_ncbs;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		xmit_buf_unavail;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		max_dgram_size;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		pending_sess;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		max_cfg_sess;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		max_sess;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		max_sess_pkt_size;
			[MarshalAs(UnmanagedType.U2)]
			public ushort		name_count;
		}

		/// <summary>
		/// Pairs the status head with its name table; GetAdapterAddress2 fills only adapt and sizes
		/// its native buffer from the two parts separately.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct ASTAT
		{
			public ADAPTER_STATUS adapt;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=NUM_NAMEBUF)]
			public NAME_BUFFER[] NameBuff;
		}
		#endregion

		#region 定数
		private const int MAX_ADAPTER_NAME_LENGTH = 256;
		private const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
		private const int MAX_ADAPTER_ADDRESS_LENGTH = 8;
		/// <summary>
		/// The result that triggers the single retry with a larger buffer in the list methods.
		/// </summary>
		private const int ERROR_BUFFER_OVERFLOW = 111;
		private const int ERROR_SUCCESS = 0;
		private const uint MIB_IF_TYPE_OTHER = 1;
		private const uint MIB_IF_TYPE_ETHERNET = 6;
		private const uint MIB_IF_TYPE_TOKENRING = 9;
		private const uint MIB_IF_TYPE_FDDI = 15;
		private const uint MIB_IF_TYPE_PPP = 23;
		private const uint MIB_IF_TYPE_LOOPBACK = 24;
		private const uint MIB_IF_TYPE_SLIP = 28;
		/// <summary>
		/// Length of NetBIOS name fields; the call name is padded with spaces to this length.
		/// </summary>
		private const int NCBNAMSZ = 16;
		private const int MAX_LANA = 254;
		/// <summary>
		/// NetBIOS command codes, used in GetAdapterAddress2 in the order enumerate, reset, then
		/// adapter status.
		/// </summary>
		private const int NCBENUM = 0x37;
		private const int NRC_GOODRET = 0x00;
		private const int NCBRESET = 0x32;
		private const int NCBASTAT = 0x33;
		/// <summary>
		/// Number of name entries the status buffer leaves room for after the ADAPTER_STATUS head.
		/// </summary>
		private const int NUM_NAMEBUF = 30;
		#endregion

		/// <summary>
		/// このコンストラクタは、AdapterManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		private AdapterManager()
		{
		}

		/// <summary>
		/// 使用可能なローカルネットワークインタフェースの情報を取得します。
		/// </summary>
		/// <returns>使用可能なローカルネットワークインタフェースのIPアドレスと
		/// MACアドレスからなる配列を返します。</returns>
		public static string[][] GetLocalAdapterInfos()
		{
			// Collects one two-element string array per Ethernet adapter, IP text first and MAC
			// text second.
			ArrayList addresses = new ArrayList();

			// The first call gets room for a single record; with more adapters it returns
			// ERROR_BUFFER_OVERFLOW and size then holds the required byte count.
			long size = Marshal.SizeOf(typeof(IP_ADAPTER_INFO));
			IntPtr pAdapter = Marshal.AllocHGlobal((int)size);
			int ret = GetAdaptersInfo(pAdapter, ref size);

			if (ret.Equals(ERROR_BUFFER_OVERFLOW))
			{
				// ReAllocHGlobal may move the block, so pAdapter must take the returned pointer;
				// the second call's result replaces ret, and any error there leads to the empty
				// result.
				pAdapter = Marshal.ReAllocHGlobal(
					pAdapter, new IntPtr(size));
				ret = GetAdaptersInfo(pAdapter, ref size);
			}
			if (ret.Equals(ERROR_SUCCESS))
			{
				// The records point to each other inside the one allocated block, so the walk only
				// follows Next and the block is freed once afterwards.
				IntPtr pos = pAdapter;
				do
				{
					IP_ADAPTER_INFO info = (IP_ADAPTER_INFO)Marshal.PtrToStructure(
						pos, typeof(IP_ADAPTER_INFO));
					// Only records whose Type equals MIB_IF_TYPE_ETHERNET (6) are kept; loopback,
					// PPP and other types are skipped.
					if (info.Type.Equals(MIB_IF_TYPE_ETHERNET))
					{
						string ip = info.IpAddressList.IpAddress.Address;
						string mac = string.Empty;
						int maci = (int)info.AddressLength;
						for (int i = 0; i < maci; i++)
						{
							// Each byte becomes uppercase hex padded to two digits, so 0x0A gives
							// 0A, and a hyphen follows every byte but the last, giving text such
							// as 00-1B-2C-3D-4E-5F.
							mac += info.Address[i].ToString("X").ToUpper().PadLeft(2, '0');
							if (!i.Equals(maci - 1)) mac += "-";
						}

						addresses.Add(new string[] { ip, mac });
					}
					pos = info.Next;
				}
				while (!pos.Equals(IntPtr.Zero));
				Marshal.FreeHGlobal(pAdapter);
			}
			else
			{
				Marshal.FreeHGlobal(pAdapter);
			}

			// Passing typeof(string[]) makes ToArray build a typed array, so the cast to
			// string[][] succeeds; with no Ethernet adapter, or when the call returns an error,
			// the array is empty.
			return (string[][])addresses.ToArray(typeof(string[]));
		}

		/// <summary>
		/// 使用可能なローカルネットワークインタフェースのMACアドレスを取得します。
		/// </summary>
		/// <returns>使用可能でローカルネットワークインタフェースのMACアドレスからなる
		/// 配列を返します。</returns>
		public static string[] GetLocalAdapterAddresses()
		{
			// Same probing, walking and formatting as GetLocalAdapterInfos, but only the MAC text
			// of each Ethernet adapter is kept.
			ArrayList addresses = new ArrayList();

			long size = Marshal.SizeOf(typeof(IP_ADAPTER_INFO));
			IntPtr pAdapter = Marshal.AllocHGlobal((int)size);
			int ret = GetAdaptersInfo(pAdapter, ref size);

			if (ret.Equals(ERROR_BUFFER_OVERFLOW))
			{
				pAdapter = Marshal.ReAllocHGlobal(
					pAdapter, new IntPtr(size));
				ret = GetAdaptersInfo(pAdapter, ref size);
			}
			if (ret.Equals(ERROR_SUCCESS))
			{
				IntPtr pos = pAdapter;
				do
				{
					IP_ADAPTER_INFO info = (IP_ADAPTER_INFO)Marshal.PtrToStructure(
						pos, typeof(IP_ADAPTER_INFO));
					if (info.Type.Equals(MIB_IF_TYPE_ETHERNET))
					{
						string addr = string.Empty;
						int size2 = (int)info.AddressLength;
						for (int i = 0; i < size2; i++)
						{
							addr += info.Address[i].ToString("X").ToUpper().PadLeft(2, '0');
							if (!i.Equals(size2 - 1)) addr += "-";
						}

						addresses.Add(addr);
					}
					pos = info.Next;
				}
				while (!pos.Equals(IntPtr.Zero));
				Marshal.FreeHGlobal(pAdapter);
			}
			else
			{
				Marshal.FreeHGlobal(pAdapter);
			}

			// Empty when the native call returns an error or no Ethernet adapter exists.
			return (string[])addresses.ToArray(typeof(string));
		}

		/// <summary>
		/// ローカルネットワークインタフェースに対するMACアドレスを取得します。
		/// </summary>
		/// <param name="addr">MACアドレスを取得したいIPアドレスを指定します。</param>
		/// <returns>指定されたIPアドレスをもつネットワークインタフェースが存在した場合、
		/// そのMACアドレスを返します。</returns>
		public static string GetAdapterAddress(IPAddress addr)
		{
			// Six bytes is the MAC length; SendARP overwrites len with the count actually written,
			// and the loop below formats exactly that many.
			int len = 6;
			byte[] buffer = new byte[len];
			// The address bytes are read as an int in their given order, so on a little-endian
			// machine the int holds them in memory in network order, as the native call takes
			// them; source address 0 leaves the choice of interface to the system.
			int ret = SendARP(
				BitConverter.ToInt32(addr.GetAddressBytes(), 0), 0, buffer, ref len);

			string address = string.Empty;
			// Any nonzero result leaves the empty string as the return value.
			if (ret.Equals(ERROR_SUCCESS))
			{
				for (int i = 0; i < len; i++)
				{
					address += buffer[i].ToString("X").ToUpper().PadLeft(2, '0');
					if (!i.Equals(len - 1)) address += "-";
				}
			}

			return address;
		}

		/// <summary>
		/// ローカルネットワークインタフェースに対するMACアドレスを取得します。
		/// </summary>
		/// <param name="addr">MACアドレスを取得したいIPアドレスを指定します。</param>
		/// <returns>指定されたIPアドレスをもつネットワークインタフェースが存在した場合、
		/// そのMACアドレスを返します。</returns>
		public static string GetAdapterAddress2(IPAddress addr)
		{
			ASTAT		astat;
			string		address = string.Empty;

			// First command: NCBENUM fills a LANA_ENUM-sized native buffer with the adapter
			// numbers; the reply is copied into lenum and the buffer freed at once.
			NCB ncb = new NCB();
			ncb.ncb_command = NCBENUM;
			int size = Marshal.SizeOf(typeof(LANA_ENUM));
			ncb.ncb_buffer = Marshal.AllocHGlobal(size);
			ncb.ncb_length = (ushort)size;
			int ret = Netbios(ref ncb);
			LANA_ENUM lenum = (LANA_ENUM)Marshal.PtrToStructure(ncb.ncb_buffer, typeof(LANA_ENUM));
			Marshal.FreeHGlobal(ncb.ncb_buffer);

			if (ret.Equals(NRC_GOODRET))
			{
				// Adapters are tried in enumeration order, and the loop stops at the first one
				// whose status request succeeds.
				for (int i = 0; i < lenum.length; i++)
				{
					// Each adapter number is reset before its status request; an adapter whose
					// reset returns an error is skipped.
					ncb.ncb_command = NCBRESET;
					ncb.ncb_lana_num = lenum.lana[i];
					ret = Netbios(ref ncb);
					if (ret.Equals(NRC_GOODRET))
					{
						ncb.ncb_command = NCBASTAT;
						ncb.ncb_lana_num = lenum.lana[i];
						char[] strip = addr.ToString().ToCharArray();
						int len2 = ncb.ncb_callname.Length;
						for (int j = 0; j < len2; j++)
						{
							if (j < strip.Length) ncb.ncb_callname[j] = (byte)strip[j];
							else ncb.ncb_callname[j] = 0x20;
						}
						// The native buffer has room for the status head plus 30 name entries, and
						// ncb_length tells the command how much it may write.
						size = Marshal.SizeOf(typeof(ADAPTER_STATUS))
							+ Marshal.SizeOf(typeof(NAME_BUFFER)) * NUM_NAMEBUF;
						ncb.ncb_buffer = Marshal.AllocHGlobal(size);
						ncb.ncb_length = (ushort)size;
						ret = Netbios(ref ncb);
						// Only the ADAPTER_STATUS head is copied out before the buffer is freed.
						astat.adapt = (ADAPTER_STATUS)Marshal.PtrToStructure(ncb.ncb_buffer, typeof(ADAPTER_STATUS));
						Marshal.FreeHGlobal(ncb.ncb_buffer);
						if (ret.Equals(NRC_GOODRET))
						{
							// The six adapter_address bytes are formatted like the other methods,
							// then break ends the search.
							byte[] addr_array = astat.adapt.adapter_address;
							int len3 = addr_array.Length;
							for (int j = 0; j < len3; j++)
							{
								address += addr_array[j].ToString("X").ToUpper().PadLeft(2, '0');
								if (!j.Equals(len3 - 1)) address += "-";
							}
							break;
						}
					}
				}
			}

			// Empty when enumeration returns an error or no adapter answered the status request.
			return address;
		}
	}
}
