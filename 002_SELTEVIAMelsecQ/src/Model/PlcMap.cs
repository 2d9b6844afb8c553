using System;
using System.Collections.Generic;
using System.Linq;
using SELTEVIA.MelsecQ.Melsec;
using System.Collections;
using SELTEVIA.MelsecQ.Utils;

namespace SELTEVIA.MelsecQ.Model
{
	/// <summary>
	/// Serializable so the map can go through the GenericCopier deep copy used elsewhere.
	/// </summary>
	[Serializable]
	class PlcMap
	{
		/// <summary>
		/// Indexed by offset from the lowest B tag address; slots with no tag stay null.
		/// </summary>
		BIT_ITEM[] Array_B;
		/// <summary>
		/// Indexed directly by the word address in decimal, not by offset; empty addresses stay
		/// null.
		/// </summary>
		Dictionary<DEVICE, WORD_ITEM[]> Array_Word = new Dictionary<DEVICE, WORD_ITEM[]>();

		List<McMessage> mcMessageList = new List<McMessage>();

		public Dictionary<DEVICE, AddressCollection> BitAddress { get; private set; }
		public Dictionary<DEVICE, List<AddressCollection>> WordAddress { get; private set; }

		/// <summary>
		/// B 디바이스에서 Tag가 등록되어 있는 시작 address와 Size 구하기
		/// </summary>
		private BIT_ITEM[] getTagList4Bit()
		{
			// Builds one contiguous window from the lowest to the highest B tag; returns null when
			// no bit tags are configured.
			var bitTags = McConfig.GetBitTagList();
			List<BitTag> tagList = null;
			BIT_ITEM[] TagArray = null;

			if (!bitTags.Count().Equals(0))
			{
				var orderTags = bitTags.OrderBy(a => a.AddressDec).ToList();
				BitAddress.Add(DEVICE.B,
					new AddressCollection(orderTags[0].AddressDec,
						orderTags[orderTags.Count - 1].AddressDec,
						orderTags[orderTags.Count - 1].Size)
				);

				// The size comes from the AddressCollection built from first address, last address
				// and last tag size, and the array is one slot longer than that size.
				TagArray = new BIT_ITEM[BitAddress[DEVICE.B].Size + 1];
				var index = BitAddress[DEVICE.B].StartAddressDEC;
				for (int i = 0; i <= BitAddress[DEVICE.B].Size; i++)
				{
					// A slot is filled only when exactly one tag sits at that address; two tags on
					// one address leave it null.
					tagList = orderTags.Where(a => a.AddressDec.Equals(index)).ToList();
					if (tagList.Count().Equals(1))
					{
						TagArray[i] = new BIT_ITEM(tagList[0]);
					}
					index++;
				}
			}
			return TagArray;
		}

		private WORD_ITEM[] getTagList4Word(DEVICE type)
		{
			// Address 에 등록된 tag write 타이밍에 맞춰 읽기 구간을 설정할 수 있도록 하기 위함
			var tags = McConfig.GetWordTagList(type).OrderBy(a => a.AddressDec).ToList();

			Dictionary<int, List<WordTag>> wordTags = new Dictionary<int, List<WordTag>>();
			int key = 0;
			// Groups tags into runs where each tag ends exactly where the next begins, e.g. D100
			// size 2 followed by D102 share a group, but D105 starts a new one.
			Action<WordTag> addToGroup = t =>
			{
				if (!wordTags.ContainsKey(key))
					wordTags.Add(key, new List<WordTag>());
				wordTags[key].Add(t);
			};
			for (int i = 0; i < tags.Count(); i++)
			{
				// The last tag has no successor to compare, so it joins the current group and the
				// loop ends.
				if (tags.Count() <= i + 1)
				{
					addToGroup(tags[i]);
					break;
				}

				var tag = tags[i];
				var nextTag = tags[i + 1];
				var tagEndAddressDEC = tag.AddressDec + tag.Size; // 마지막 주소까지

				addToGroup(tags[i]);

				if (!tagEndAddressDEC.Equals(nextTag.AddressDec))
					key++;
			}

			// start to end address tag update
			WORD_ITEM[] TagArray = null;
			List<WordTag> groupTags = null;

			if (tags.Count() != 0)
			{
				// Device Address select type and add to "Dictionary WordAddress"
				WordAddress.Add(type, new List<AddressCollection>());

				// At least 0xFFFF / 4 = 16383 slots, extended one past the highest tag end address,
				// because Update_W looks at the slot after a group's last tag.
				TagArray = new WORD_ITEM[Math.Max(0xFFFF / 4, tags.Max(a => a.AddressDec + a.Size) + 1)];
				foreach (var group in wordTags.Values)
				{
					var groupOrderTags = group.OrderBy(a => a.AddressDec).ToList();
					var address = new AddressCollection(
						groupOrderTags[0].AddressDec,
						groupOrderTags[groupOrderTags.Count() - 1].AddressDec,
						groupOrderTags[groupOrderTags.Count - 1].Size
					);

					// Add Device Address Collection
					WordAddress[type].Add(address);

					int nextIndex = 0;
					int index = address.StartAddressDEC;
					// Walks the group's span, jumping over a whole tag's words when one is found;
					// the jump size comes from the group by position, so the tags must be found in
					// address order.
					for (int i = 0; i < address.Size; i++)
					{
						groupTags = group.Where(a => a.AddressDec.Equals(index)).ToList();
						if (groupTags.Count().Equals(1))
						{
							TagArray[index] = new WORD_ITEM(groupTags[0]);
							index += group[nextIndex++].Size;
							continue;
						}
						index++;
					}
				}
			}
			return TagArray;
		}

		/// <summary>
		/// Eagerly initialised, so the null check in Instance never creates a second object.
		/// </summary>
		internal static PlcMap instance = new PlcMap();
		private static readonly object syncRoot = new object();
		internal static PlcMap Instance
		{
			get {
				if (instance == null) {
					lock (syncRoot) {
						if (instance == null)
							instance = new PlcMap();
					}
				}
				return instance;
			}
		}

		public delegate byte[] WordReadRequestEventHandler(DEVICE device, int startAddress, int readLenth);
		public event WordReadRequestEventHandler WordReadRequest;

		public event McMessageUpdatedEventHandler McMessageUpdatedEvent;

		public PlcMap()
		{
		}

		/// <summary>
		/// Call before any Update method; calling it again builds the map anew from the file.
		/// </summary>
		public void InitConfig(string fileName, string address = "", string port = "")
		{
			BitAddress = new Dictionary<DEVICE, AddressCollection>();
			WordAddress = new Dictionary<DEVICE, List<AddressCollection>>();
			mcMessageList.Clear();
			Array_Word.Clear();

			McConfig.Compose(fileName, address, port);

			foreach (var messages in Config.Instance.McMessageList.Values)
			{
				// Messages are deep copied so later changes to OwnerTag and word data here do not
				// touch the shared config.
				mcMessageList.AddRange(GenericCopier<List<McMessage>>.DeepCopy(messages));
			}

			Array_B = getTagList4Bit();
			// Every W, D or ZR entry may be null when that device has no tags.
			Array_Word.Add(DEVICE.W, getTagList4Word(DEVICE.W));
			Array_Word.Add(DEVICE.D, getTagList4Word(DEVICE.D));
			Array_Word.Add(DEVICE.ZR, getTagList4Word(DEVICE.ZR));

		}

		public void SetUseLog(string tagName, bool use)
		{
			foreach (var messageIter in mcMessageList)
			{
				if (messageIter.OwnerTag.Name.Equals(tagName))
					messageIter.UseLog = use;
			}
		}

		/// <summary>
		/// devPoint is inclusive, so up to devPoint + 1 bits are checked, limited by the bit
		/// array's length.
		/// </summary>
		public void Update_B(BitArray bitArray, int devPoint, bool useEvent)
		{
			List<TagBase> tags = new List<TagBase>();

			for (int i = 0; i <= devPoint; i++)
			{
				if (bitArray.Length > i)
				{
					var tag = Update_B(i, bitArray[i]);
					if (tag != null) tags.Add(tag);
				}
			}

			byte[] readWordValue = null;

			if (tags.Count() > 0)
			{
				foreach (var tag in tags)
				{
					try
					{
						var matchMessageList = mcMessageList.Where(w => w.OwnerTag.DeviceType.Equals(DEVICE.B) && w.OwnerTag.AddressDec.Equals(tag.AddressDec) && w.OwnerTag.IsPolling);

						// When several polling messages share the B address, the one with the
						// lowest MessageType wins.
						McMessage msg = matchMessageList.OrderBy(a => a.MessageType).ToList().FirstOrDefault();
						if (msg == null) continue;

						if (useEvent)
						{
							msg.OwnerTag = tag;
							msg.DetectedTime = DateTime.Now;

							// 너무 잦은 Read 가 발생하여 아래와 같이 수정(1) - Byte Address를 알아내서 Update 단계에서 멈추게함.
							if (tag.Values.BitVal)
							{
								foreach (var group in msg.WordTagGroup.Values)
								{
									// Requires a WordReadRequest handler; without one this throws
									// and the empty catch drops that tag's message silently.
									readWordValue = WordReadRequest(group[0].DeviceType, group.Address.StartAddressDEC, group.Address.Size); // Word Device Read Request
									msg.UpdateWordTagData(group.Name, readWordValue);
								}
							}
							msg.CreatedTime = DateTime.Now;
						}

						// Subscribers get a deep copy, while the stored message keeps the updated
						// owner tag and word data.
						if (useEvent)
							McMessageUpdatedEvent(GenericCopier<McMessage>.DeepCopy(msg));
					}
					catch (Exception)
					{
					}
				}
			}
		}

		public BitTag Update_B(int index, bool bit)
		{
			// index is an offset from the lowest B tag address, not a device address.
			if (Array_B[index] == null)
				return null;
			return Array_B[index].Update(bit);
		}

		/// <summary>
		/// 워드 디바이스의 TAG 값을 갱신한다.
		/// </summary>
		public void Update_W(DEVICE device, List<byte[]> wordArray, int address, bool useEvent)
		{
			// address must be the start of a tag; parsing stops at the first address without a
			// tag, so gaps end the update.
			int addr = address;
			int j = 0;
			List<TagBase> tags = new List<TagBase>();

			for (int i = 0; i < wordArray.Count(); i++)
			{
				if (Array_Word[device][addr] == null)
					break;

				var sz = Array_Word[device][addr].Size;
				List<byte> values = new List<byte>();
				// Each tag consumes Size entries of wordArray, so one loop pass may read several
				// words and the count of passes can outrun the data.
				for (int z = 0; z < sz; z++)
					values.AddRange(wordArray[j++]);

				WordTag tag = Array_Word[device][addr].Update(values.ToArray(), useEvent);

				addr += sz;
				if (tag != null)
					tags.Add(tag);
			}

			// 너무 잦은 Read 가 발생하여 아래와 같이 수정(2) - Byte Address를 기억해서 호출이 필요한 메시지아이템만 업데이트 되게 함
			if (tags.Count() > 0)
			{
				foreach (var tag in tags)
				{
					// Only the first matching message is raised, and the stored message is copied
					// first so it keeps its original owner tag.
					var matchMessageList = mcMessageList.Where(w => w.OwnerTag.AddressDec.Equals(tag.AddressDec) & w.OwnerTag.DeviceType.Equals(device)).ToList();

					if (matchMessageList.Count() > 0)
					{
						if (useEvent)
						{
							McMessage mcMessage = GenericCopier<McMessage>.DeepCopy(matchMessageList[0]);
							byte[] readWordValue = null;
							if (tag.IsOwnerTag)
								mcMessage.OwnerTag = tag;

							// WordTagGroup의 유무를 확인해서 SlotMonitor의 효율성 높임
							foreach (var group in mcMessage.WordTagGroup.Values)
							{
								readWordValue = WordReadRequest(group[0].DeviceType, group.Address.StartAddressDEC, group.Address.Size);
								mcMessage.UpdateWordTagData(group.Name, readWordValue);
							}
							McMessageUpdatedEvent(mcMessage);
						}
					}
				}
			}
		}

		// Word Trigger
		public void Update_W(DEVICE device, int address, byte[] wordArray, bool useEvent)
		{
			// Only the first two bytes, one word, are used; the array must have at least two and
			// the address must hold a tag.
			Array_Word[device][address].Update(new byte[] { wordArray[0], wordArray[1] }, useEvent);
		}

		public List<WORD_ITEM> GetWordList()
		{
			List<WORD_ITEM> list = new List<WORD_ITEM>();
			// The returned list holds the full arrays, including all null slots.
			list.AddRange(Array_Word[DEVICE.W] ?? new WORD_ITEM[0]);
			list.AddRange(Array_Word[DEVICE.D] ?? new WORD_ITEM[0]);
			list.AddRange(Array_Word[DEVICE.ZR] ?? new WORD_ITEM[0]);

			return list.ToList();
		}
	}
}
