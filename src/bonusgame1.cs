/*
 * Runs a find-the-pair bonus round on a grid of cards. At start it builds cardCount cards, five
 * per row, and gives them symbol indices in pairs, then moves the board to x = 15; dropInPlace
 * tweens it to the origin. startGame shows the board, and shuffleCards deals the pairs to new
 * slots with their symbols hidden. Clicks arrive through clickFromCard, and openCard reveals a
 * symbol and checks it against the opened history. On the first repeat it fades the other cards
 * and sends the pair's reward to MainGameObject. finishBonusRoutine hides the board and every
 * child renderer.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public partial class bonusgame1 : MonoBehaviour {
	
	public GameObject emptyBItem;
	public Sprite emptyRibbonItem;
	
		public Sprite emptyItemSprite;
		public Sprite redItemSprite;
		public float xSpace = 0.25f;
		public float ySpace = 0.1f;
		public float xStart = -2f;
		public float yStart = 0.5f;
		public int cardCount = 20;
		public string cardPrefix = string.Empty;
		
		/// <summary>
		/// Symbol names opened this round, each stored as 'name'; so a Contains check matches whole
		/// names only, e.g. 'a';'b'; after opening sprites a and b.
		/// </summary>
		private string openedhistory = string.Empty;
		/// <summary>
		/// Rewards of opened cards in click order, such as $500;$75;; this class only resets and
		/// appends to it.
		/// </summary>
		public string openedrewards = string.Empty;
		
		private int[] myArr = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
		/// <summary>
		/// Reward per symbol index, so index 0 pays 500 and index 9 pays 50.
		/// </summary>
		private int[] reward = new int[]{500, 300, 200, 100, 75, 70, 65, 60, 55, 50, 45};
		/// <summary>
		/// Symbol index for each card slot, filled by initCards and reordered by every shuffle.
		/// </summary>
		private UnityScript.Lang.Array posArr = new UnityScript.Lang.Array();
		
		/// <summary>
		/// Reward for each card slot, copied by shuffleCards so openCard can look it up by card
		/// number.
		/// </summary>
		private UnityScript.Lang.Array symbolreward = new UnityScript.Lang.Array();
		
		/// <summary>
		/// Set by the first matching pick, after which openCard ignores clicks until shuffleCards
		/// clears it.
		/// </summary>
		private bool found;
		
	// Use this for initialization
	public virtual void Start () {
		
		float tempx = 0; 
		
		// Cards are laid out while the board sits at x = 0, and the board is then moved to x = 15.
		Vector3 startPosition = transform.position;
		startPosition.x = tempx;
		transform.position = startPosition;
		
		initCards();
		float moveDistance = 15;
		Vector3 movedPosition = transform.position;
		movedPosition.x =  moveDistance;
		transform.position = movedPosition;
		
	}
	
	public virtual void Update(){
	}
	
	//start the game after the card slides in
	public virtual void startGame(){
		
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).enabled = true;
		shuffleCards();
		
	}

	public virtual void dropInPlace(){
		Vector3 parentPos = transform.position;
		// Tweens the board to x = 0, y = 0 over one second and keeps its depth.
		iTween.MoveTo(gameObject,iTween.Hash("x", 0, "y", 0,  "z", parentPos.z,  "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
	
	}

	public virtual void clickFromCard(object id){
		Debug.Log("Click on Card! "+id);
		// id is the clicked card's name, and the card is opened in a coroutine so openCard can
		// wait a frame.
		StartCoroutine(openCard(((string)(id))));
	}
	
	
	
	public virtual void  shuffleCards (){
		// Per-round state is reset, the board and its cards are shown face down, and the pairs in
		// posArr are dealt to new places.
		found = false;
		openedhistory = string.Empty;
		openedrewards = string.Empty;
		toggleShow(((SpriteRenderer)GetComponent(typeof(SpriteRenderer))));
		// Only the order of posArr changes, so the same pairs stay together across shuffles.
		posArr = RandomizeArray(posArr);
		Sprite[] renderSprite = ((theGame)((GameObject.Find("MainGameObject")).GetComponent(typeof(theGame)))).SymbolSprites;
		for (int i = 0; i<cardCount; i++){
			// Cards are looked up as children named cardPrefix followed by 1 to cardCount.
			Transform card = this.transform.Find(cardPrefix+(i+1));
			toggleShow(((SpriteRenderer)card.GetComponent(typeof(SpriteRenderer))));
			SpriteRenderer symbol = ((SpriteRenderer)card.Find("symbol").GetComponent(typeof(SpriteRenderer)));
			symbol.enabled = false;
			// posArr[i] chooses both sprite and reward, so the two cards of a pair show the same
			// symbol and amount.
			symbol.sprite = renderSprite[((int)(posArr[i]))];
			((TextMesh)card.Find("reward").GetComponent(typeof(TextMesh))).text = ("$"+reward[((int)(posArr[i]))]+string.Empty);
			symbolreward[i] = reward[((int)(posArr[i]))];
		}
	}

	/// <summary>
	/// Every card whose symbol sprite name differs from matchSprite fades to alpha 0.25, leaving
	/// the matched pair at full opacity; cards are looked up as bitem1 to bitemN.
	/// </summary>
	public virtual void  blinkOnOff ( object theid, object matchSprite  ){
	
	object[] arr = new object[]{theid,  string.Empty};
	
		for(int i = 0; i<cardCount; i++){
		
			Debug.Log("The id: "+theid + " for x="+i);
			// get sprites and paint them approriately

			string currentSprite = ((SpriteRenderer)this.transform.Find("bitem"+(i+1)).Find("symbol").GetComponent(typeof(SpriteRenderer))).sprite.name;

			if(object.Equals(currentSprite, matchSprite)){
				
				if(!object.Equals(theid, "bitem"+(i+1)))
					arr[1] = "bitem"+(i+1);
				
				} else {
					//make them go in the back.. 
					iTween.FadeTo(this.transform.Find("bitem"+(i+1)).gameObject,iTween.Hash("alpha", 0.25f));
				}
		}
	}
	
	/// <summary>
	/// Enables the renderer and sets its material alpha back to 1, restoring full opacity after a
	/// fade.
	/// </summary>
	public virtual void  toggleShow ( Renderer  a   ){
	
		 if(!a.enabled) { a.enabled = true;  }
		 
		 float alpha = 1f;
		 
		 Color c = a.material.color;
		 c.a = alpha;
		 a.material.color = c;
	}

	/// <summary>
	/// Shuffles in place and returns the same array; with fewer than two elements the loop does not
	/// run.
	/// </summary>
	public static UnityScript.Lang.Array RandomizeArray ( UnityScript.Lang.Array arr  ){
		for(int i = ((int)(arr.length-1)); i > 0; i--){
		    // Random.Range with ints excludes the maximum, so the element at i may stay or swap
		    // with an earlier one.
		    int newIndex = ((int)UnityEngine.Random.Range(0, i + 1));
		    object tmp = arr[i];
		    arr[i] = arr[newIndex];
		    arr[newIndex] = tmp;
		} 
		return arr;		
	}

	public virtual string getCardID ( string card  ){
		// Returns the name without the prefix, so prefix bitem and card bitem12 give 12.
		return ((string)(card.Substring(cardPrefix.Length, (card.Length-(cardPrefix.Length)))));
	}

	public virtual void  playBeep (){
		((AudioSource)(((GameObject.Find("BonusSelect"))).GetComponent(typeof(AudioSource)))).Play();
	}
	
	public virtual System.Collections.IEnumerator openCard ( string imgopened  ){
	Debug.Log("In open card");
		
		// Waits one frame before handling the click.
		yield return null; 
		
		// An opened card stays open; the first card whose symbol was opened before is a find and
		// pays that pair's reward, once a round.
		Transform card = this.transform.Find(imgopened);
		if(found || card == null) yield break;
		SpriteRenderer symbol = ((SpriteRenderer)card.Find("symbol").GetComponent(typeof(SpriteRenderer)));
		// A card already face up is ignored, so clicking it again cannot pair it with itself.
		if(symbol.enabled) yield break;
		playBeep();
		symbol.enabled = true;
		// Card numbers start at 1 and slots at 0, so card 7 reads symbolreward[6].
		int i = int.Parse(getCardID(imgopened))-1;
		openedrewards = openedrewards+"$"+symbolreward[i]+";";
		// Opening two cards with sprite x: the first leaves the history as 'x';, and the second
		// finds it and wins. The history is written after this check, so a card never matches its
		// own entry.
		if(openedhistory.Contains("'"+symbol.sprite.name+"';")){
			found = true;
			blinkOnOff(imgopened, symbol.sprite.name);
			// Sends the pair's reward, e.g. 500 for symbol index 0.
			GameObject.Find("MainGameObject").SendMessage("finishBonusTasks", symbolreward[i]);
		}
		openedhistory = openedhistory+"'"+symbol.sprite.name+"';";
	}
	
	public virtual void  finishBonusRoutine (){
	
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).enabled = false;
		Debug.Log("Finsih Bonus Routine!!");
		// Covers every renderer on this object and its descendants, the board's own included.
		Component[] childrendRenderers = this.GetComponentsInChildren(typeof(Renderer));
		Renderer ua;
		
		foreach(Renderer q in childrendRenderers){
			q.enabled = false;
		}
	
	}

	/// <summary>
	/// Creates card number i+1 at world x and y, with z 0.05 below the board's z.
	/// </summary>
	public virtual void createBItem ( float x, float y, int i   ){
	
		GameObject card = ((GameObject)(Object.Instantiate(emptyBItem, this.transform.position, Quaternion.identity)));
		card.name = cardPrefix+(i+1);
		// The card is parented to the object found by name as BonusGame1.
		card.transform.parent = GameObject.Find("BonusGame1").transform;
		
		Vector3 cardPos = card.transform.position;
		cardPos.x = x;
		card.transform.position = cardPos;
		cardPos = card.transform.position;
		cardPos.y = y;
		card.transform.position = cardPos;
		cardPos = card.transform.position;
		cardPos.z = this.transform.position.z-0.05f;
		card.transform.position = cardPos;
	
	}

	/// <summary>
	/// Each step moves right by the sprite width plus xSpace. After every fifth card, x goes back
	/// to xStart and y drops by one card height, so card 6 starts the second row.
	/// </summary>
	public virtual void  initCards (){
	
		float cardWidth = ((((SpriteRenderer) emptyBItem.GetComponent(typeof(SpriteRenderer))).bounds.size.x + xSpace));
		float cardHeight = ((((SpriteRenderer) emptyBItem.GetComponent(typeof(SpriteRenderer))).bounds.size.y + ySpace));
		float tmpXStart = xStart; 
		float tmpYStart = yStart;
		
			int i;
			
			for(i=0; i<cardCount; i++) {
				
				// Yields 0,0,1,1,2,2 and so on, so with 20 cards the slots hold indices 0 to 9,
				// each twice.
				int tmp = ((int)((i%cardCount) / 2));
				posArr[i] = tmp;
				createBItem(tmpXStart, tmpYStart, i);
				if (((i+1)%5) != 0) { tmpXStart = tmpXStart + cardWidth;}
				else {tmpXStart = xStart; tmpYStart = tmpYStart - cardHeight;}
			}
		
	}

}
