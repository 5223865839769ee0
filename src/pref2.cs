/*
 * Runs a character-select and progress screen: it loads or creates the saved unlock count and
 * growth value, adds a random growth bonus on each start, and draws IMGUI grids and text for
 * whichever page BeiginButton._instance.condition selects. Exchange swaps the left or right
 * figure's head sprite with a short bounce tween, and on the right side it also records ChosenNum.
 * Result, enemyadd and UnlockCharactor are public entry points that update the session tally,
 * advance the right-hand opponent and persist a higher unlock count.
 */
using UnityEngine;

public class pref2 : MonoBehaviour {
	/// <summary>
	/// Set in Awake so other scripts can reach this component before any Start runs.
	/// </summary>
	public static pref2 _instance;
	private int UnlockNum;  //解锁的角色数
	private int ChosenNum;  //点击选中的角色数
	private int GrowthValue=0;  //成长值
	private int luck; //幸运值
	/// <summary>
	/// Session-only tallies, zeroed in Start and never saved; they drive the tip, record and quote
	/// text.
	/// </summary>
	private int win = 0;  //胜场数
	private int lose = 0;  //负场数

	//头像的按钮GUI参数
	float ButtonLeft;
	float ButtonTop;
	float ButtonWidth;
	float ButtonHeight;
	float intervalLeft;
	float intervalTop;

	//皮肤对象
	public GUISkin fontSkin;
	public GUISkin fontSkin2;
	public Texture[] Imagetexture = new Texture[8];

	public GameObject LeftMan;
	public GameObject RightMan;

	public GameObject LeftHead;
	public GameObject RightHead;

	public GameObject LeftKnife;
	public GameObject RightKnife;

	void Awake()
	{
		// Awake runs before every Start, so Start methods in other scripts can already use
		// _instance.
		_instance = this;
	}

	// Use this for initialization
	void Start () {    
        // Start also calls Exchange, which needs Share._instance to already be set.
        win = 0;
        lose = 0;

		//play界面传入胜负才刷新  

		#region PlayerPrefs的配置
		if(!PlayerPrefs.HasKey("40e75e6679a8_UnlockNum")){
			UnlockNum =1;
			PlayerPrefs.SetInt("40e75e6679a8_UnlockNum",UnlockNum);
		}else{			
			UnlockNum = PlayerPrefs.GetInt("40e75e6679a8_UnlockNum");
		}
		ChosenNum = UnlockNum;
		LeftKnife.SetActive(false);
		RightKnife.SetActive(false);
		// Shows the saved character on the right figure; this also rewrites ChosenNum with the
		// same value.
		Exchange(2,ChosenNum);

		if(!PlayerPrefs.HasKey("40e75e6679a8_GrowthValue")){
			GrowthValue =0;
			PlayerPrefs.SetInt("40e75e6679a8_GrowthValue",GrowthValue);
		}else{			
			GrowthValue = PlayerPrefs.GetInt("40e75e6679a8_GrowthValue");
		}
		#endregion

		// Runs on every start, so each launch adds growth: 0 becomes 300, and later starts add 10
		// to 90.
		GrowthValueAdd();

		// Screen sizes are ints, so these divisions truncate; at 1260 wide, width 180 and step 210
		// give ButtonLeft 630-315-90=225, and columns at 225, 435, 645 and 855 end at 1035,
		// centred on 630.
		ButtonWidth = Screen.width / 7;
		ButtonHeight = Screen.height / 7;
		intervalLeft = Screen.width / 6;
		intervalTop = Screen.height / 6;
		ButtonLeft = Screen.width / 2f - (3 * intervalLeft) / 2 - ButtonWidth / 2;
		ButtonTop = Screen.height / 6;
	}
	/// <summary>
	/// game界面传值的方法
	/// </summary>
	/// <param name="winlose">if set to <c>true</c> [winlose].</param>
	public void Result(bool winlose)
	{
		if(winlose)
		{
			win++;
		}
		else
		{
			lose++;
		}
	}

	/// <summary>
	/// Read and write access to ChosenNum; writing it does not change the sprites.
	/// </summary>
	public int chosennum
	{
		get{
			return ChosenNum;
		}
		set{
			ChosenNum = value;
		}
	}
	//游戏胜利后，RightMan图片替换，传入的数值增加
	public void  enemyadd()
	{
		// Below 8 the opponent moves to the next slot; at 8, Random.Range with int bounds gives 1
		// to 7.
		if(ChosenNum<8)
		{
			Exchange(2,ChosenNum+1);
		}
		else
		{
			Exchange(2,Random.Range(1,8));
		}
	}
	//游戏成长值增加
	private void GrowthValueAdd()
	{
	 // A zero value marks the first start and gives a fixed luck of 30; after that
	 // Random.Range(1,10) gives 1 to 9.
	 if(GrowthValue==0)
	 {
		 luck = 30;
	 }
	 else
	 {
		 luck = Random.Range(1,10);
	 }
	 GrowthValue = GrowthValue + luck*10;
	 PlayerPrefs.SetInt("40e75e6679a8_GrowthValue",GrowthValue);
	 PlayerPrefs.Save();
	}
	//解锁新头像
	public void UnlockCharactor()
	{
		// Raises the unlock count to one past the chosen slot, only if that is higher than now and
		// at most 8, then saves it at once.
		if(ChosenNum+1>UnlockNum&&ChosenNum+1<=8)
		{
			UnlockNum=ChosenNum+1;
			PlayerPrefs.SetInt("40e75e6679a8_UnlockNum",UnlockNum);
			PlayerPrefs.Save();
		}
	}

	//更换图片
	void MoveComplete1(){
		// Tween callbacks: after Exchange pushes a figure 2.5 to the right, these move it back to
		// a fixed x.
		iTween.MoveTo(LeftMan,iTween.Hash("x",-2.3F,"time",0.15F));
	}
	void MoveComplete2(){
		iTween.MoveTo(RightMan,iTween.Hash("x",2.3F,"time",0.15F));
	}

	public void Exchange(int LeftRight,int SpriteNum)
	{
		Share._instance.HitSound ();
		// 1 means the left figure; any other value means the right, and only the right branch
		// updates ChosenNum.
		if(LeftRight==1)
		{
			iTween.MoveAdd(LeftMan,iTween.Hash("x",2.5F,"time",0.1F,"oncomplete","MoveComplete1","onCompleteTarget",gameObject));
			// The head sprite is looked up by name, so slot 3 uses "Head3".
			LeftHead.GetComponent<tk2dSprite>().spriteId=LeftHead.GetComponent<tk2dSprite>().GetSpriteIdByName("Head"+SpriteNum);
			// Slot 7 is the only one that shows the knife object; any other slot hides it.
			if(SpriteNum==7)
			{
				LeftKnife.SetActive(true);
			}
			else
			{
				LeftKnife.SetActive(false);
			}
		}
		else
		{
			iTween.MoveAdd(RightMan,iTween.Hash("x",2.5F,"time",0.1F,"oncomplete","MoveComplete2","onCompleteTarget",gameObject));
			RightHead.GetComponent<tk2dSprite>().spriteId=RightHead.GetComponent<tk2dSprite>().GetSpriteIdByName("Head"+SpriteNum);
			if(SpriteNum==7)
			{
				RightKnife.SetActive(true);
			}
			else
			{
				RightKnife.SetActive(false);
			}
			ChosenNum = SpriteNum;
		}
	}
	// Update is called once per frame
	void Update () {	
		
	}

	void OnGUI()
	{
		GUI.skin = fontSkin; //为以下GUI设置皮肤

		#region 规则页	
		if(BeiginButton._instance.condition==2){	
			for(int i = 0; i<2;i++){
				for(int j = 0;j<4;j++){
					// On this page unlocked slots follow growth, not UnlockNum: 340/100+1=4, so
					// slots 1 to 4 are clickable and 700 or more opens all 8.
					if(i*4+j+1<=GrowthValue/100+1){
						if(GUI.Button(new Rect(ButtonLeft + j*intervalLeft, ButtonTop + i*intervalTop, ButtonWidth, ButtonHeight), string.Empty)){
							Debug.Log("Click"+(i*4+j+1));
							// Clicks here change the left figure, which leaves ChosenNum as it is.
							Exchange(1,i*4+j+1);
						}
						// Inset by 8 and 2 pixels so the face sits inside the button frame.
						GUI.DrawTexture(new Rect(ButtonLeft + j*intervalLeft+8,ButtonTop+i*intervalTop+2,ButtonWidth-10,ButtonHeight-4),Imagetexture[i*4+j]);
					}
					else {
						GUI.skin = fontSkin2;	
						if(GUI.Button(new Rect(ButtonLeft + j*intervalLeft,ButtonTop+i*intervalTop, ButtonWidth, ButtonHeight), string.Empty)){						
						}					
					}
				}
				
				GUI.Label(new Rect(Screen.width/2,Screen.height/2+15, Screen.width / 2,30),string.Format("提示："));
				// The tip set rotates with games played in this session: after 5 games, 5%4=1
				// picks the second set.
				switch((win+lose)%4)
				{
				case 0:
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+50, Screen.width / 2,30),string.Format("左右箭头控制移动"));
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+85, Screen.width / 2,30),string.Format("向上箭头控制跳跃。"));
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+120, Screen.width / 2,30),string.Format("圆形按钮控制击球。"));
					break;
				case 1:
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+35, Screen.width / 2,30),string.Format("右为玩家，左为对手。"));
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+70, Screen.width / 2,30),string.Format("点击以上方块选择角色。"));
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+105, Screen.width / 2,30),string.Format("不同角色的对手难度不同哦。"));
					break;
				case 2:
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+35, Screen.width / 2,30),string.Format("每天登入，能解锁更多角色。"));
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+70, Screen.width / 2,30),string.Format("更多惊喜等着你。"));
					break;
				default:
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+35, Screen.width / 2,30),string.Format("羽毛球大乱斗"));
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+70, Screen.width / 2,30),string.Format("不管规则，不计时间。"));
					GUI.Label(new Rect(Screen.width/2,Screen.height/2+105, Screen.width / 2,30),string.Format("怎么爽怎么打，爽到爆！"));
					break;
				}

			}
		}
		#endregion
		GUI.skin = fontSkin; //为以下GUI设置皮肤
		#region 挑选人物界面
		if(BeiginButton._instance.condition==3){	
			for(int i = 0; i<2;i++){
				for(int j = 0;j<4;j++){
					// This page gates slots by the saved UnlockNum, and a click sets the right
					// figure and ChosenNum.
					if(i*4+j+1<=UnlockNum){
						if(GUI.Button(new Rect(ButtonLeft + j*intervalLeft, ButtonTop + i*intervalTop, ButtonWidth, ButtonHeight), string.Empty)){
							Debug.Log("Click"+(i*4+j+1));
							Exchange(2,i*4+j+1);
						}
						GUI.DrawTexture(new Rect(ButtonLeft + j*intervalLeft+8,ButtonTop+i*intervalTop+2,ButtonWidth-10,ButtonHeight-4),Imagetexture[i*4+j]);
					}
					else {
						GUI.skin = fontSkin2;	
						if(GUI.Button(new Rect(ButtonLeft + j*intervalLeft,ButtonTop+i*intervalTop, ButtonWidth, ButtonHeight), string.Empty)){						
						}					
					}
				}
			}
		}
		#endregion
		GUI.skin = fontSkin;//为以下GUI设置皮肤
		#region 成长值界面
		if (BeiginButton._instance.condition == 5) {
			GUI.Label (new Rect (Screen.width / 2, 0 + Screen.height / 8, Screen.width / 2-30, 30), string.Format ("本次获得登入幸运成长值：{0}", luck * 10));
			GUI.Label (new Rect (Screen.width / 2, 30 + Screen.height / 8, Screen.width / 2-30, 30), string.Format ("累计游戏成长值：{0}", GrowthValue));
			// At 700 the rule page already opens all 8 slots; below it the remainder gives the
			// gap, so 340 needs 100-40=60.
			if(GrowthValue<700)
            { 
                GUI.Label (new Rect (Screen.width / 2, 60 + Screen.height / 8, Screen.width / 2-30, 30), string.Format ("解锁新头像还需成长值{0}",100-GrowthValue%100));
            }
			else { 
				GUI.Label (new Rect (Screen.width / 2, 60 + Screen.height / 8, Screen.width / 2-30, 30), string.Format ("成功解锁所有头像"));
			}
				
			GUI.Label (new Rect (Screen.width / 2, 110 + Screen.height / 8, Screen.width / 2-30, 30), string.Format ("本次战绩:{0}胜{1}负", win, lose));
			// Picks one of eleven lines from luck plus the session tally: luck 4, 2 wins and 1
			// loss give 7, and a sum leaving 10 falls to default.
			switch((luck+win+lose)%11)
			{
			case 0:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("妈妈说：“失败是成功之母！”"));
				break;
			
			case 1:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("黑夜给了我黑色的眼睛，我却用它寻找羽毛球的运行轨迹。"));
				break;
				
			case 2:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("世上本没什么高手，拍子断得多了，就成了高手。"));
				break;

			case 3:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("面对球网，心暖花开。"));
				break;

			case 4:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("让我的扣杀来的更猛烈些吧!"));
				break;
				
			case 5:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("赢的伟大，输的光荣！"));
				break;
				
			case 6:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("真希望我的好友是一个盖世英雄，能够在我输的最惨的时候，乘着羽毛球拍出现，带我装逼带我飞。"));
				break;
				
			case 7:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("看成败，人生豪迈，只不过是从头再来。"));
				break;
				
			case 8:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("人的一生应当这样度过......我一生的业余时间都奉献给了最快乐的羽毛球事业。"));
				break;
				
			case 9:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("打羽毛球技术不好没关系，但装备一定要好。"));
				break;
				
			default:
				GUI.Label (new Rect (Screen.width / 2, 140 + Screen.height / 8, Screen.width / 2-30, 120), string.Format ("打过多少羽毛球,却依旧过不好这一生。"));
				break;				
			}
			if(GUI.Button(new Rect(Screen.width/2,240 + Screen.height/8,100,40),"炫耀一下"))
			{				

			}
			if(GUI.Button(new Rect(Screen.width/2+140,240+Screen.height/8,100,40),"召唤助攻"))
			{				
				
			}			
		}
		#endregion
	}
}
