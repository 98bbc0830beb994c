/*
 * Keeps a fixed in-memory table of Chinese provinces and their cities, each with a numeric key,
 * and answers lookups between province index, province key, province name, city index, city key
 * and city name. One shared object is built by the static constructor and reached through
 * instance. Province and city data sit in parallel arrays addressed by the same province index,
 * and city rows by the same city index. Index lookups are plain array reads, key lookups are
 * binary searches over ascending keys, and name lookups are linear scans. Failed lookups return
 * None (or the same text) or -1, while the two unchecked index methods throw instead.
 */
using System;

/// <summary>
///缓存所有城市的名字和key值，使用直接访问内存的方式访问。
/// </summary>
public class ChinaCity
{
	/// <summary>
	/// The shared object. The static constructor fills it before any static member is first used,
	/// so callers can read it without creating one.
	/// </summary>
	public static ChinaCity instance;
	/// <summary>
	/// The sentinel name returned by the city lookups when an index or key is not found.
	/// getProvinceName_Key returns the same text as a literal.
	/// </summary>
	public static readonly String None = "None";
	static ChinaCity() {
		instance = new ChinaCity ();
	}
	/// <summary>
	/// One row per province, in the same order as provinceNames, so row p holds the cities of
	/// provinceNames[p]. The position of a city in its row is the city index used by every city
	/// method.
	/// </summary>
	private readonly String[][] cityNames = new String[][] {
		new String[] {"北京"},
		new String[] {"天津"},
		new String[] {"石家庄", "唐山", "秦皇岛", "邯郸", "邢台", "保定", "张家口", "承德", "沧州", "廊坊", "衡水"},
		new String[] {"太原", "大同", "阳泉", "长治", "晋城", "朔州", "忻州", "吕梁", "晋中", "临汾", "运城"},
		new String[] {"呼和浩特", "包头", "乌海", "赤峰", "呼伦贝尔", "兴安", "通辽", "锡林浩特", "乌兰察布", "鄂尔多斯", "巴彦淖尔", "阿拉善"},
		new String[] {"沈阳", "大连", "鞍山", "抚顺", "本溪", "丹东", "锦州", "营口", "阜新", "辽阳", "盘锦", "铁岭", "朝阳", "葫芦岛"},
		new String[] {"长春", "吉林", "四平", "辽源", "通化", "白山", "白城", "延边朝鲜族"},
		new String[] {"哈尔滨", "齐齐哈尔", "鸡西", "鹤岗", "双鸭山", "大庆", "伊春", "佳木斯", "七台河", "牡丹江", "绥化", "黑河", "大兴安岭"},
		new String[] {"上海"},
		new String[] {"南京", "无锡", "徐州", "常州", "苏州", "南通", "连云港", "淮安", "盐城", "扬州", "镇江"},
		new String[] {"杭州", "宁波", "温州", "嘉兴", "湖州", "绍兴", "金华", "衢州", "舟山", "丽水", "台州"},
		new String[] {"合肥", "芜湖", "蚌埠", "淮南", "马鞍山", "淮北", "铜陵", "安庆", "黄山", "阜阳", "宿州", "滁州", "六安", "宣城", "毫州", "池州"},
		new String[] {"福州", "厦门", "莆田", "三明", "泉州", "漳州", "南平", "宁德", "龙岩"},
		new String[] {"南昌", "萍乡", "九江", "新余", "鹰潭", "赣州", "宜春", "上饶", "吉安", "抚州"},
		new String[] {"济南", "青岛", "淄博", "枣庄", "东营", "烟台", "潍坊", "济宁", "泰安", "威海", "日照", "滨州", "德州", "聊城", "临沂", "菏泽"},
		new String[] {"郑州", "开封", "洛阳", "平顶山", "安阳", "鹤壁", "新乡", "焦作", "濮阳", "许昌", "漯河", "三门峡", "商丘", "周口", "驻马店", "南阳", "信阳"},
		new String[] {"武汉", "黄石", "十堰", "荆州", "宜昌", "襄阳", "鄂州", "荆门", "黄冈", "孝感", "咸宁", "江陵", "恩施"},
		new String[] {"长沙", "株洲", "湘潭", "衡阳", "邵阳", "岳阳", "常德", "张家界", "益阳", "娄底", "郴州", "永州", "怀化", "湘西"},
		new String[] {"广州", "韶关", "深圳", "珠海", "汕头", "佛山", "江门", "湛江", "茂名", "肇庆", "惠州", "梅州", "汕尾", "河源", "阳江", "清远", "东莞", "中山"},
		new String[] {"南宁", "柳州", "桂林", "梧州", "北海", "玉林", "百色", "河池", "钦州"},
		new String[] {"海口", "三亚"},
		new String[] {"重庆"},
		new String[] {"成都", "自贡", "攀枝花", "泸州", "德阳", "绵阳", "广元", "遂宁", "内江", "乐山", "宜宾", "南充", "达州", "雅安", "马尔康", "康定", "西昌"},
		new String[] {"贵阳", "六盘水", "遵义", "铜仁", "兴义", "毕节", "安顺", "凯里", "都匀"},
		new String[] {"昆明", "东川", "昭通", "曲靖", "楚雄", "玉溪", "个旧", "文山", "思茅", "景洪", "大理", "保山", "潞西", "丽江纳西族", "泸水", "中甸", "临沧"},
		new String[] {"拉萨", "昌都", "乃东", "日喀则", "那曲", "噶尔", "林芝"},
		new String[] {"西安", "铜川", "宝鸡", "咸阳", "渭南", "汉中", "安康", "商州", "延安", "榆林"},
		new String[] {"兰州", "嘉峪关", "金昌", "白银", "天水", "酒泉", "张掖", "武威", "定西", "成县", "平凉", "西峰", "临夏", "夏河"},
		new String[] {"西宁", "平安", "门源回族", "同仁", "共和", "玛沁", "玉树", "德令哈"},
		new String[] {"银川", "石嘴山", "吴忠", "固原"},
		new String[] {"乌鲁木齐", "克拉玛依", "吐鲁番", "哈密", "昌吉", "博乐", "库尔勒", "阿克苏", "阿图什", "喀什", "和田", "伊宁"},
		new String[] {"台北", "基隆", "台中", "高雄", "台南"},
		new String[] {"香港"},
		new String[] {"澳门"},
	};

	/// <summary>
	/// Parallel to cityNames: cityKeys[p][c] is the key of cityNames[p][c], so rows must keep the
	/// same length and order. Each row must also stay in ascending order, because getCityName_Key
	/// binary-searches it.
	/// </summary>
	private readonly int[][] cityKeys = new int[][] {
		new int[] {110100},//北京
		new int[] {120100},//天津
		new int[] {130101, 130201, 130301, 130401, 130501, 130601, 130701, 130801, 130901, 131001,133001},//河北
		new int[] {140101, 140201, 140301, 140401, 140501, 140601, 142201, 142331, 142401, 142601,142701},//山西
		new int[] {150101, 150201, 150301, 150401, 152101, 152201, 152301, 152502, 152601, 152701,152801, 152921},//内蒙古
		new int[] {210101, 210201, 210301, 210401, 210501, 210601, 210701, 210801, 210901, 211001,211101, 211201, 211301, 211401},//辽宁
		new int[] {220101, 220201, 220301, 220401, 220501, 220601, 222301, 222401},//吉林
		new int[] {230101, 230201, 230301, 230401, 230501, 230601, 230701, 230801, 230901, 231001,232301, 232601,232700},//黑龙江
		new int[] {310100},
		new int[] {320101, 320201, 320301, 320401, 320501, 320600, 320701, 320801, 320901, 321001,321101},
		new int[] {330101, 330201, 330301, 330401, 330501, 330601, 330701, 330801, 330901, 332501,332602},//浙江
		new int[] {340101, 340201, 340301, 340401, 340501, 340601, 340701, 340801, 341001, 342101,342201, 342301, 342401, 342501, 342601, 342901},//安徽
		new int[] {350101, 350201, 350301, 350401, 350501, 350601, 352101, 352201, 352601},//福建
		new int[] {360101, 360301, 360401, 360501, 360601, 362101, 362201, 362301, 362401, 362502},//江西
		new int[] {370101, 370201, 370301, 370401, 370501, 370601, 370701, 370801, 370901, 371001,371100, 372301, 372401, 372501, 372801, 372901},//山东
		new int[] {410101, 410201, 410301, 410401, 410501, 410601, 410701, 410801, 410901, 411001,411101, 411201, 412301, 412701, 412801, 412901, 413001},//河南
		new int[] {420101, 420201, 420301, 420400, 420501, 420601, 420701, 420801, 422103, 422201,422301, 422421, 422801},//湖北
		new int[] {430101, 430201, 430301, 430401, 430501, 430601, 430701, 430801, 432301, 432501,432801, 432901, 433001, 433101},//湖南
		new int[] {440101, 440201, 440301, 440401, 440501, 440601, 440701, 440801, 440901, 441201,441301, 441401, 441501, 441601, 441701, 441801, 441901, 442001},//广东
		new int[] {450101, 450201, 450301, 450401, 450501, 452501, 452601, 452701, 452802},//广西
		new int[] {460100, 460200},//海南
		new int[] {500100},//重庆
		new int[] {510101, 510301, 510401, 510501, 510601, 510701, 510801, 510901, 511001, 511101,512501, 512901, 513021, 513101, 513229, 513321, 513401},//四川
		new int[] {520101, 520200, 522101, 522201, 522301, 522421, 522501, 522601, 522701},//贵州
		new int[] {530101, 530201, 532101, 532201, 532301, 532401, 532501, 532621, 532721, 532821,532901, 533001, 533121, 533221, 533321, 533421, 533521},//云南
		new int[] {540101, 542121, 542221, 542301, 542421, 542523, 542621},//西藏
		new int[] {610101, 610201, 610301, 610401, 612101, 612301, 612401, 612501, 612601, 612701},//陕西
		new int[] {620101, 620201, 620301, 620401, 620501, 622102, 622201, 622301, 622421, 622624,622701, 622801, 622901, 623027},//甘肃
		new int[] {630100, 632121, 632221, 632321, 632521, 632621, 632721, 632802},//青海
		new int[] {640101, 640201, 642101, 642221},//宁夏
		new int[] {650101, 650201, 652101, 652201, 652301, 652701, 652801, 652901, 653001, 653101,653201, 654101},//新疆
		new int[] {710001, 710002, 710008, 710019, 710020},
		new int[] {810000},
		new int[] {820000},
};
	//要保证省份的顺序和key值的大小是一致的（正序）。因为key值可用作二分法的索引。
	private readonly String[] provinceNames = new String[] {"北京", "天津", "河北", "山西", "内蒙古区", "辽宁", "吉林", "黑龙江",
			"上海", "江苏", "浙江", "安徽", "福建", "江西", "山东", "河南", "湖北", "湖南", "广东", "广西", "海南", "重庆", "四川", "贵州",
			"云南", "西藏", "陕西", "甘肃", "青海", "宁夏", "新疆", "台湾", "香港", "澳门"};
	/// <summary>
	/// Parallel to provinceNames and ascending. The binary searches in getProvinceName_Key and
	/// getProvinceIdx_Key use the index where they find the key to read provinceNames.
	/// </summary>
	private readonly int[] provinceKeys = new int[] {11, 12, 13, 14, 15, 21, 22, 23, 31, 32, 33, 34, 35, 36, 37, 41, 42, 43, 44, 45, 46, 50,
			51, 52, 53, 54, 61, 62, 63, 64, 65, 71, 81, 82};

	/// <summary>
	/// Private, so instance is the only object and the tables are not duplicated.
	/// </summary>
	private ChinaCity()
	{
	}
	/** 通过下标了解一个城市的名字 * @param provinceIdx * @param CityIdx * @return */
	public String getCityName_idx(int ProinceIdx, int CityIdx) {
		// Any negative or too large index yields None instead of an IndexOutOfRangeException.
		if (ProinceIdx < 0 || CityIdx < 0 || ProinceIdx >= cityNames.Length || CityIdx >= cityNames[ProinceIdx].Length) {
			return None;
		}
		return cityNames[ProinceIdx][CityIdx];
	}

	/** 通过key了解一个城市的名字 * @param ProinceIdx 省份下标 * @param Key 城市key * @return 返回该城市的名字 */
	public String getCityName_Key(int ProinceIdx, int Key) {
		if (ProinceIdx < 0 || ProinceIdx >= cityNames.Length)
			return None;
		// Binary search over one province's ascending key row. i and len are the inclusive bounds,
		// and len is narrowed in place. When the position of the matching key is found, the name
		// at that same position is returned.
		for (int i = 0, len = cityKeys[ProinceIdx].Length - 1; i <= len; )
		{
			// Example: Key 460200 in row 20 ({460100, 460200}). First middle=0 holds 460100, which
			// is less, so i=1. Next middle=1 matches, so the city name at index 1 is returned.
			int middle = (i + len) / 2;
			if (cityKeys[ProinceIdx][middle] == Key)
				return cityNames[ProinceIdx][middle];
			else if (cityKeys[ProinceIdx][middle] < Key)
				i = middle + 1;
			else
				len = middle - 1;
		}
		// Reached once i passes len, meaning the key is not in this province's row.
		return None;
	}

	/** 通过下标了解一个城市的key * @param provinceIdx * @param CityIdx * @return */
	public int getCityKey_idx(int provinceIdx, int CityIdx) {
		// The bound is taken from cityNames but cityKeys is read, which works only while the two
		// rows have equal length. An invalid index yields -1.
		if (provinceIdx < 0 || CityIdx < 0 || provinceIdx >= cityNames.Length || CityIdx >= cityNames[provinceIdx].Length) {
			return -1;
		}
		return cityKeys[provinceIdx][CityIdx];
	}

	/** 通过名字了解一个城市的key * * @param provinceIdx * @param name * @return */
	public int getCityKey_Name(int provinceIdx, String name) {
		return -1;
	}

	/// <summary>
	/// Counts provinceKeys. Loops that use each index below it for cityNames or provinceNames rely
	/// on all three arrays having the same length.
	/// </summary>
	public int procinceCount
	{
		get{ return provinceKeys.Length; }
	}
	/**获取一个城市的数量 */
	public int getCityCount(int provinceIdx) {
		// Returns -1, not 0, for an invalid province index, so a caller can tell that apart from
		// an empty row.
		if (provinceIdx < 0 || provinceIdx >= cityNames.Length) {
			return -1;
		}
		return cityNames[provinceIdx].Length;
	}

	/** 根据index获取一个城市的key 因为省的key按顺序是存在的，所以这是安全的 */
	public int getProvinceKey_idx(int idx) {
		// No bounds check. An index outside 0 to procinceCount-1 throws IndexOutOfRangeException.
		return provinceKeys[idx];
	}

	/** 根据省份名字获取key，若没有返回-1 */
	public int getProvinceKey_Name(String name) {
		// Linear scan with an exact, case-sensitive string match. The name must equal the stored
		// text exactly, for example "内蒙古区". A null name matches nothing and gives -1.
		for (int i = 0, len = provinceNames.Length; i < len; i++) {
			if (provinceNames[i].Equals(name))
				return provinceKeys[i];
		}
		return -1;
	}
	/**获取provinceKey对应的provinceName，不存在则返回None */
	public String getProvinceName_Key(int Key)
	{
		// Province keys are two-digit numbers, so values outside 0 to 100 return right away
		// without searching.
		if(Key<0 || Key>100){
			return "None";
		}
		// Same binary search as getProvinceIdx_Key, but it returns the name at the matching
		// position.
		for (int i = 0, len = provinceNames.Length - 1; i <= len; )
		{
			int middle = (i + len) / 2;
			if (provinceKeys[middle] == Key)
				return provinceNames[middle];
			else if (provinceKeys[middle] < Key)
				i = middle + 1;
			else
				len = middle - 1;
		}
		return "None";
	}
	public String getProvinceName_Idx(int idx)
	{
		// No bounds check. An invalid idx throws IndexOutOfRangeException.
		return provinceNames[idx];
	}
	public int getProvinceIdx_Key(int Key) {
		if(Key<0||Key>100){
			return -1;
		}
		// Example: Key 44. middle=16 holds 42, which is less, so i=17. middle=25 holds 54, so
		// len=24. middle=20 holds 46, so len=19. middle=18 holds 44, so 18 is returned.
		for (int i = 0, len = provinceNames.Length - 1; i <= len; )
		{
			int middle = (i + len) / 2;
			if (provinceKeys[middle] == Key)
				return middle;
			else if (provinceKeys[middle] < Key)
				i = middle + 1;
			else
				len = middle - 1;
		}
		return -1;
	}

	/** 通过名字了解一个省份的id * @param name * @return */
	public int getProvinceIdx_Name(String name) {
		// Same exact-match scan as getProvinceKey_Name, but it returns the array position, which
		// is the index for the other methods.
		for (int i = 0, len = provinceNames.Length; i < len; i++) {
			if (provinceNames[i].Equals(name))
				return i;
		}
		return -1;
	}
}
