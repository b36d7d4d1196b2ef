/*
 * Runs a pick-three bonus round. At start it builds ten cards, two rows of five, each with a
 * random symbol index from 0 to 10. It also builds three winning-symbol slots, witem1 to witem3,
 * and moves the board to x = 15. startGame resets the round, reshuffles the cards, then paints
 * three distinct winning symbols into a history string. Each pick goes through clickFromCard to
 * openCard, which reveals the card and adds its reward when the symbol is a winner. After the
 * third pick it sends the total to MainGameObject or sets a no-match message.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class bonusgame2 : MonoBehaviour {
	
	public GameObject emptyBItem;
	public Sprite emptyRibbonItem;
	
		public Sprite emptyItemSprite;
		public float xSpace = 0.25f;
		public float ySpace = 0.1f;
		public float xStart = -2f;
		public float yStart = 0.5f;
		public int cardCount = 10;
		public string cardPrefix = "bitem";
		
		public float xWStart = -1f;
		public float yWStart = 0.35f;
		
		/// <summary>
		/// Holds the three winning symbols as 'bonussymbol_name'; entries, written by
		/// paintwinsymbols and searched by openCard.
		/// </summary>
		private string openedhistory_bonus_game2 = string.Empty;
		public string openedrewards = string.Empty;
		/// <summary>
		/// Sum of the rewards of winning picks this round; cleared by shuffleCards.
		/// </summary>
		private int totalwinnings = 0;
		/// <summary>
		/// Cards opened this round; openCard stops taking picks at 3.
		/// </summary>
		private int clickCount = 0;
		private int[] myArr = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
		/// <summary>
		/// Random indices 0 to 10 use all eleven entries, so index 10 pays 45.
		/// </summary>
		private int[] reward = new int[]{500, 300, 200, 100, 75, 70, 65, 60, 55, 50, 45};
		/// <summary>
		/// Symbol index per card slot, random with repeats, so two cards may show the same symbol.
		/// </summary>
		private UnityScript.Lang.Array posArr = new UnityScript.Lang.Array();
		
		private UnityScript.Lang.Array symbolreward = new UnityScript.Lang.Array();
		
		private bool found;
		
		/// <summary>
		/// Set when three picks win nothing, after which openCard only changes message.
		/// </summary>
		private bool displayMessage;
		private string message = "Sorry you had no matches. Try again!";
	
	/// <summary>
	/// Cards are laid out while the board sits at x = 0, and the board is then moved to x = 15.
	/// </summary>
	public virtual void Start () {
		
		float tempx = 0; 
		
		Vector3 startPosition = transform.position;
		startPosition.x = tempx;
		transform.position = startPosition;
		
		initCards();
		float moveDistance = 15;
		Vector3 movedPosition = transform.position;
		movedPosition.x =  moveDistance;
		transform.position = movedPosition;
		
	}
	
	//start the game after the card slides in
	public virtual void startGame(){
		// shuffleCards must run first: it clears the history that paintwinsymbols then fills, and
		// the reverse order would erase the winners so no pick could win.
		shuffleCards();
		paintwinsymbols();
		
	}
	public virtual void Update(){
	}

	public virtual void clickFromCard(object id){
		Debug.Log("Click on Card! "+id);
		StartCoroutine(openCard(((string)(id))));
	}
	
	public virtual void  showTextElements (){
			// Enables every renderer under the TextElements child, the Your Symbols and Winnings
			// texts among them.
			Component[] childrendRenderers = this.transform.Find("TextElements").GetComponentsInChildren(typeof(Renderer));
			Renderer ua;
			
			foreach(Renderer q in childrendRenderers){
				q.enabled = true;
				Debug.Log("Child name:"+q.name);
			}
	}

	public virtual void  shuffleCards (){
		found = false;
		displayMessage = false;
		openedhistory_bonus_game2 = string.Empty;
		clickCount = 0;
		totalwinnings = 0;
		openedrewards = string.Empty;
		((TextMesh)((GameObject.Find("TextElements/lower_block/YourSymbols")).GetComponent(typeof(TextMesh)))).text = "Your Symbols";
		((TextMesh)((GameObject.Find("TextElements/lower_block/Winnings")).GetComponent(typeof(TextMesh)))).text = string.Empty;
		
		
		//show background arrays
		toggleShow(((SpriteRenderer)GetComponent(typeof(SpriteRenderer))));
		
		//turn on text stufffs
		showTextElements();
		
		// The indices set once in initCards are only reordered, so each round deals the same
		// symbols to new places.
		posArr = RandomizeArray(posArr);
		Sprite[] renderSprite = ((theGame)((GameObject.Find("MainGameObject")).GetComponent(typeof(theGame)))).SymbolSprites;
		
		for (int i = 0; i<cardCount; i++){
		
			// Each card face is reset to emptyBItem's sprite and shown at full opacity.
			Transform emptyitem = transform.Find("bitem"+(i+1));
			toggleShow(((SpriteRenderer)emptyitem.GetComponent(typeof(SpriteRenderer))));
			
			((SpriteRenderer)emptyitem.GetComponent(typeof(SpriteRenderer))).sprite = ((SpriteRenderer)emptyBItem.GetComponent(typeof(SpriteRenderer))).sprite;
			Transform symbol = this.transform.Find(cardPrefix+(i+1)).Find("symbol");
			((SpriteRenderer)symbol.GetComponent(typeof(SpriteRenderer))).sprite = renderSprite[((int)(posArr[i]))];
			
			Transform bitemreward = this.transform.Find(cardPrefix+(i+1)).Find("reward");
			((TextMesh)bitemreward.GetComponent(typeof(TextMesh))).text = ("$"+reward[((int)(posArr[i]))]+string.Empty);
			
			// Stored per slot so openCard pays the amount shown on the card.
			symbolreward[i] = reward[((int)(posArr[i]))];
			

		}	
	}
	
	
	/// <summary>
	/// Enables the renderer and sets its material alpha back to 1.
	/// </summary>
	public virtual void  toggleShow ( Renderer  a   ){
	
		 if(!a.enabled) { a.enabled = true;  }
		 
		 float alpha = 1f;
		 
		 Color c = a.material.color;
		 c.a = alpha;
		 a.material.color = c;
	}

	//random deck shuffler
	public static UnityScript.Lang.Array RandomizeArray ( UnityScript.Lang.Array arr  ){
		
		// Integer Random.Range excludes its max, so index i swaps with any index from 0 to i,
		// itself included.
		for(int i = ((int)(arr.length-1)); i > 0; i--){
		    int newIndex = ((int)UnityEngine.Random.Range(0, i + 1));
		    object tmp = arr[i];
		    arr[i] = arr[newIndex];
		    arr[newIndex] = tmp;
		} 
		return arr;		
	}

	//get card id
	public virtual string getCardID ( string card  ){
		// Returns the part after the prefix, e.g. bitem10 gives 10.
		return ((string)(card.Substring(cardPrefix.Length, (card.Length-(cardPrefix.Length)))));
	}

	//play the card click sound..
	public virtual void  playBeep (){
		((AudioSource)(((GameObject.Find("BonusSelect"))).GetComponent(typeof(AudioSource)))).Play();
	}
	
	
	
	public virtual System.Collections.IEnumerator openCard ( string imgopened  ){
	
		// Three picks make a round; after it, or once the no-match message is set, picks change
		// nothing.
		if(displayMessage || clickCount >= 3){
			// Late clicks only change the message text and leave the winnings as they are.
			message = "You have finished the bonus game.";
			yield break;
		}
		// An open card, or a winning symbol above the board, shows its symbol already.
		Transform card = this.transform.Find(imgopened);
		if(card == null) yield break;
		SpriteRenderer symbol = ((SpriteRenderer)card.Find("symbol").GetComponent(typeof(SpriteRenderer)));
		if(symbol.enabled) yield break;
		symbol.enabled = true;
		playBeep();
		// Counted after the checks, so clicks on missing or open cards do not use up a pick.
		clickCount++;
		// Card bitem4 maps to slot 3.
		int i = int.Parse(getCardID(imgopened))-1;
		openedrewards = openedrewards+"$"+symbolreward[i]+";";
		// A card pays its reward when its symbol is one of the three winning symbols.
		if(openedhistory_bonus_game2.Contains("'bonussymbol_"+symbol.sprite.name+"';")){
			found = true;
			// If picks show two winning symbols with rewards 300 and 45 and one loser, the total
			// becomes 345, and the Winnings text updates after each win.
			totalwinnings += (int)symbolreward[i];
			((TextMesh)((GameObject.Find("TextElements/lower_block/Winnings")).GetComponent(typeof(TextMesh)))).text = "$"+totalwinnings;
		}
		// After the third pick, a positive total is sent once to MainGameObject; a zero total sets
		// the no-match message, which also blocks later picks.
		if(clickCount == 3){
			if(totalwinnings > 0){
				GameObject.Find("MainGameObject").SendMessage("finishBonusTasks", totalwinnings);
			} else {
				message = "Sorry you had no matches. Try again!";
				displayMessage = true;
			}
		}
	}
	
	public virtual void  finishBonusRoutine (){
	
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).enabled = false;
		Debug.Log("Finsih Bonus Routine!!");
		
	}
	
	public virtual void  hideElements (){
	
		// Includes the board's own renderer, the cards, the winning slots and the texts.
		Component[] childrendRenderers = this.GetComponentsInChildren(typeof(Renderer));
		Renderer ua;
		
		foreach(Renderer q in childrendRenderers){
			q.enabled = false;
		}
	
	}

	/// <summary>
	/// c picks the name, bitem for cards or witem for winning slots, and i is zero-based, so names
	/// start at 1.
	/// </summary>
	public virtual void createBItem ( float x, float y, int i, string c  ){
		
		GameObject card = ((GameObject)(Object.Instantiate(emptyBItem, this.transform.position, Quaternion.identity)));
		card.name = c+(i+1);
		// The new item is parented to the object found by name as BonusGame2.
		card.transform.parent = GameObject.Find("BonusGame2").transform;
		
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
	/// j is drawn from 0 to i-1 before i is decremented, so index i-1 swaps with any of 0 to i-1.
	/// For 11 elements the first pass swaps index 10 with one of 0 to 10.
	/// </summary>
	public virtual UnityScript.Lang.Array yatesshuffle ( UnityScript.Lang.Array array  ){
		
		for(int i = ((int)(array.length)); i != 0; )
		{
			int j = (int)Mathf.Floor(((float)(UnityEngine.Random.Range(0, i))));
			i--;
			object tmp = array[i];
			array[i] = array[j];
			array[j] = tmp;
		}
		
		return array;
	}

	
	public virtual void  paintwinsymbols (){
		
		int[] nums = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
		
		
		// Wraps the indices 0 to 10 as a UnityScript Array for shuffling and slicing.
		UnityScript.Lang.Array winners = ((UnityScript.Lang.Array)(((System.Array)(nums))));
		// Shuffling and then taking the first three gives three distinct indices, e.g. 7, 2 and 9.
		winners = yatesshuffle(winners).slice(0, 3);
		
		for(int j = 0; j < winners.length; j++){
			Debug.Log(winners[j]);
		}
		
		// One winner for each witem slot, read from winners[0] to winners[2].
		int maxNoInx = 3;
		
		//generate the win sprites..
		Sprite[] renderSprite = ((theGame)(GameObject.Find("MainGameObject").GetComponent(typeof(theGame)))).SymbolSprites;

		
		for(int i=0;i<maxNoInx;i++){
			Transform witem = transform.Find("witem"+(i+1));
				toggleShow(((SpriteRenderer)witem.GetComponent(typeof(SpriteRenderer))));
			
			Transform symbol = witem.Find("symbol");
			((SpriteRenderer)symbol.GetComponent(typeof(SpriteRenderer))).sprite = renderSprite[((int)(winners[i]))];
			toggleShow(((SpriteRenderer)symbol.GetComponent(typeof(SpriteRenderer))));
			
			Vector3 symbolPos = symbol.position;
			// Only y is set to the slot row, keeping x and z.
			symbolPos.y = yWStart;
			symbol.position = symbolPos;
			// openCard searches for this bonussymbol_ form, so the two must stay in step.
			string currentBonusSymbol = "bonussymbol_"+(((renderSprite[((int)(winners[i]))])).name);
			openedhistory_bonus_game2 = (openedhistory_bonus_game2+"'"+currentBonusSymbol+"';");
			Debug.Log("Update openedHistory "+ currentBonusSymbol);
		}
		
		
	}

	/// <summary>
	/// Turns on every renderer on the board and its descendants, hidden card symbols included.
	/// </summary>
	public virtual void  enableChildren (){
	
		Component[] childrendRenderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		Renderer ua;
		
		foreach(Renderer q in childrendRenderers){
			Debug.Log("Child name:"+q.name);
			q.enabled = true;
		}
	
	}
	
	/// <summary>
	/// Builds the same five-per-row card grid, then three winning slots at xWStart, xWStart + 1.3
	/// and xWStart + 2.6 on row yWStart.
	/// </summary>
	public virtual void  initCards (){
	
			float cardWidth = ((((SpriteRenderer) emptyBItem.GetComponent(typeof(SpriteRenderer))).bounds.size.x + xSpace));
			float cardHeight = ((((SpriteRenderer) emptyBItem.GetComponent(typeof(SpriteRenderer))).bounds.size.y + ySpace));
			float tmpXStart = xStart; 
			float tmpYStart = yStart;
		
			int i;
			
			for(i=0; i<cardCount; i++) {
				// The integer max is excluded, so each card gets an index from 0 to 10, repeats
				// allowed.
				int tmp = UnityEngine.Random.Range(0,11);
				posArr[i] = tmp;
				createBItem(tmpXStart, tmpYStart, i, cardPrefix);
				if (((i+1)%5) != 0) { tmpXStart = tmpXStart + cardWidth;}
				else {tmpXStart = xStart; tmpYStart = tmpYStart - cardHeight;}
			}
			
			float wcardWidth = 1.3f;
			
			createBItem(xWStart, yWStart, 0, "witem");
			createBItem(xWStart+wcardWidth, yWStart, 1, "witem");
			createBItem(xWStart+wcardWidth*2, yWStart, 2, "witem");
	
	}
	
}
