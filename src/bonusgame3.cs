/*
 * Builds a grid of cards, four per row, plus three side slots at Start; each startGame deals a
 * symbol and dollar amount under every card and picks three symbols for the side slots.
 * clickFromCard runs openCard, which reveals a card, adds its amount to one of four slot histories
 * picked by the card number modulo 4, and scores that slot. A payout sends finishBonusTasks to
 * MainGameObject; found or displayMessage then turns later clicks away until shuffleCards clears
 * them. initCards must run before shuffleCards, which looks up the cards initCards creates.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class bonusgame3 : MonoBehaviour
{
	public GameObject emptyBItem;
	public Sprite emptyRibbonItem;
	public Sprite emptyItemSprite;
	public Sprite redItemSprite;
	public float xSpace =.25f;
	public float ySpace =.1f;
	public float xStart =-2;
	public float yStart = .5f;
	public int cardCount = 12;
	public string cardPrefix = "bitem";
	public float xWStart = -1;
	public float yWStart = .35f;
	string openedhistory_bonus_game3_all = "";
	public string openedrewards = "";
	int totalwinnings;
	int clickCount;
	/// <summary>
	/// Dollar amount per symbol index 0..10, so a card whose posArr entry is 3 shows $100.
	/// </summary>
	int[] reward = {500,300,200,100,75,70,65,60,55,50,45};
	int[] matchmult = {1,3,6,10};
	/// <summary>
	/// Slot multiplier by the number of cards opened in that slot: 50 for the first, 75 for the
	/// second, 100 for the third.
	/// </summary>
	int [] prizes = {50,75,100};
	int[] myArr = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
	/// <summary>
	/// Symbol index 0..10 per card (Range with ints excludes 11); it selects both the card's symbol
	/// sprite and its reward entry.
	/// </summary>
	UnityScript.Lang.Array posArr = new UnityScript.Lang.Array();
	UnityScript.Lang.Array symbolreward = new UnityScript.Lang.Array();
	/// <summary>
	/// Set once a round pays out; openCard returns at once while it is true.
	/// </summary>
	bool found = false;
	bool displayMessage = false;
	string message = "Sorry you had no matches. Try again!";
	string[] openedhistory_bonus_game3;
	/// <summary>
	/// Cards opened per slot; this count minus one indexes prizes.
	/// </summary>
	int[] openedhistory_bonus_game3_matches;
	int[] openedhistory_bonus_game3_count;

	public void Start()
	{
		// The layout in initCards is done with this object at x = 0; afterwards it is parked at x
		// = 15.
		Vector3 pos = this.transform.position;
		pos.x = 0;
		this.transform.position = pos;
		initCards();
		pos = this.transform.position;
		pos.x = 15;
		this.transform.position = pos;
		
	}

	public void startGame(){
		shuffleCards();
		paintwinsymbols();
	
	}



	public void Update(){}	


	public void clickFromCard(System.Object id)
	{
		Debug.Log("Click on Card! "+id);
		StartCoroutine(openCard((id as string)));
	}



	/// <summary>
	/// Clears every per-round field, then redeals: card i gets emptyBItem's sprite, symbol sprite
	/// posArr[i] and label reward[posArr[i]], so posArr[0] = 0 puts symbol 0 and "$500" on bitem1.
	/// </summary>
	public void shuffleCards(){
		found = false;
		openedhistory_bonus_game3_all = "";
		displayMessage = false;
		openedhistory_bonus_game3 = new string[]{"", "", "", ""};
		openedhistory_bonus_game3_matches = new int[4];
		openedhistory_bonus_game3_count = new int[4];
		clickCount = 0;
		totalwinnings = 0;
		openedrewards = "";
		SpriteRenderer emptyRender = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		toggleShow(emptyRender);
		showTextElements();

		// Only the order changes here; the values were drawn once in initCards, so every round
		// deals the same set of symbols.
		posArr = RandomizeArray(posArr);

		Sprite[] SymbolSprites = (GameObject.Find("MainGameObject").GetComponent(typeof (theGame)) as theGame).SymbolSprites;
		for(int i =0; i < cardCount; i++){
			Transform newCard = this.transform.Find("bitem"+(i+1));
			toggleShow(newCard.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);
			(newCard.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite=(emptyBItem.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite;

			Transform symbolChild = (this.transform.Find(cardPrefix+(i+1))).transform.Find("symbol");
			(symbolChild.GetComponent(typeof(SpriteRenderer))as SpriteRenderer).sprite = SymbolSprites[(int)posArr[i]];
			Transform rewardChild = (this.transform.Find(cardPrefix+(i+1))).transform.Find("reward");
			(rewardChild.GetComponent(typeof(TextMesh)) as TextMesh).text = "$"+reward[(int)posArr[i]]+"";
			symbolreward[i] = reward[(int)posArr[i]];
		}
	}

	public void showTextElements(){
		Component[] listOfChildren = this.transform.Find("TextElements").GetComponentsInChildren(typeof(Renderer));
		foreach(Renderer child in listOfChildren){
			child.enabled=true;
			Debug.Log("Child name:"+child.name);
		}
	}

	public void toggleShow(Renderer t){
		if(t.enabled == false) t.enabled = true;	
		Color startColor = t.material.color;
		startColor.a = 1;
		t.material.color = startColor;
	}

	public static UnityScript.Lang.Array RandomizeArray(UnityScript.Lang.Array arr)
	{
		// Int Range excludes the upper bound: r runs 0..i, so slot i may also keep its value.
		for (int i = arr.length-1; i > 0; i--) {
			var r = UnityEngine.Random.Range (0,i+1);
			var tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
		return arr;
	}
	
	public string getCardID(string card){
		return card.Substring( cardPrefix.Length);
	}

	/// <summary>
	/// Checks the cards whose index divided by 4 equals rowid and turns red those whose symbol
	/// sprite name equals matchSprite; openCard passes rowid 0, so only bitem1 to bitem4 can
	/// change.
	/// </summary>
	public void turnOnRedMatches(int rowid, System.Object matchSprite){
		//Column forloop
		for(int i = 0; i <= cardCount; i++ )
		{
			if( (Mathf.Floor((i)/4)) == rowid) {
				Debug.Log("In Rowid "+rowid+" for x="+i);
				var sname = ((this.transform.Find("bitem"+(i+1)).transform.Find("symbol").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite).name;
				if( object.Equals(sname, matchSprite)) 
				{
					Debug.Log("Found sprite at bitem "+(i+1)+" and sname="+sname);
					(this.transform.Find("bitem"+(i+1)).GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = redItemSprite;
				}
			}
		}
	}

	public void playBeep(){
		(GameObject.Find("BonusSelect").GetComponent(typeof (AudioSource)) as AudioSource).Play();
	}

	
	/// <summary>
	/// Returns at once if the round is over or no such card exists; otherwise it beeps, waits a
	/// second, then records the card's amount in its slot and rescores that slot.
	/// </summary>
	public IEnumerator openCard(string imgopened){
		if(displayMessage == true){
			message = "You have finished the bonus game.";
			yield break;
		}

		if(found || (this.transform.Find("bitem"+getCardID(imgopened))) == null)
		{
			yield break;
		}
		//Disable scaling:
		Vector3 startScale = (this.transform.Find("bitem"+getCardID(imgopened))).transform.localScale;
		// ScaleTo still runs, but towards the current scale, so the card's size stays the same.
		Vector3 endScale = startScale;

		iTween.ScaleTo((this.transform.Find("bitem"+getCardID(imgopened)).gameObject), iTween.Hash("x", endScale.x, "y", endScale.y, "z", endScale.z,  "time", .5f,
			 "easetype", iTween.EaseType.easeOutBack,
			 "oncompletetarget", gameObject));

		playBeep();
		yield return new WaitForSeconds(1);
		SpriteRenderer newItem = (this.transform.Find("bitem"+(getCardID(imgopened))).GetComponent(typeof(SpriteRenderer))) as SpriteRenderer;
		Transform symbolItem = (this.transform.Find("bitem"+(getCardID(imgopened)))).transform.Find("symbol");
		string sname = ((symbolItem.GetComponent(typeof(SpriteRenderer))as SpriteRenderer).sprite).name;
		// Only this symbol turns the opened card red and marks cards in the first row that show
		// the same symbol.
		if(sname == "B5_Symbol_Trifecta"){
			(newItem.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = redItemSprite;
			Color colorTemp = (newItem.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			colorTemp.a = 255;
			(newItem.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = colorTemp;


			turnOnRedMatches(0, (symbolItem.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite.name);
		}

		Transform rewardItem = (this.transform.Find("bitem"+(getCardID(imgopened)))).transform.Find("reward");
		string openedReward = (rewardItem.GetComponent(typeof(TextMesh))as TextMesh).text;

		openedrewards = openedrewards+"$"+symbolreward[int.Parse(getCardID(imgopened))-1]+";";
		//Put together the history of the opened cards
		openedhistory_bonus_game3_all = (openedhistory_bonus_game3_all+"$bonussymbol_" + sname+";");
		Debug.Log("Update openedHistory "+openedhistory_bonus_game3_all);
		
		
		// The slot is the card's position within its row of four: card 1, 5 or 9 gives 1 - 1 = 0,
		// card 6 gives 2 - 1 = 1, and card 8 gives 0 - 1 = -1, remapped to 3.
		int imgRow = (int.Parse(getCardID(imgopened)) % 4)-1;
		if(imgRow == -1)
		{  
			imgRow = 3;
		}
		clickCount ++;
		openedhistory_bonus_game3[imgRow] = openedhistory_bonus_game3[imgRow]+"$"+symbolreward[int.Parse(getCardID(imgopened))-1]+";";
		openedhistory_bonus_game3_matches[imgRow]= openedhistory_bonus_game3_matches[imgRow] + 1;


		float totalSymRew = 0;
		// Each "$amount;" of the slot's opened cards counts when the amount is in reward: 100 on a
		// slot's first open adds 50 × 100 = 5000.
		foreach(string amount in openedhistory_bonus_game3[imgRow].Split(new char[]{'$', ';'}, StringSplitOptions.RemoveEmptyEntries))
		{
			int tosearch = int.Parse(amount);
			if(tosearch != null)
			{
				int index = Array.IndexOf(reward, tosearch);
				if (index > -1){
					// Every amount in the slot is multiplied by the slot's current count, so a
					// count of 2 with amounts 100 and 200 gives 75 × 100 + 75 × 200 = 22500.
					totalSymRew = totalSymRew + prizes[(openedhistory_bonus_game3_matches[imgRow]-1)] * ((float)tosearch);

					Debug.Log("TRUEcalc: Prize:"+prizes[(openedhistory_bonus_game3_matches[imgRow]-1)]+" Amt:"+((float)tosearch) 
					+" and total:"+totalSymRew+" and openedhistory_bonus_game3_matches[imgRow]:"+openedhistory_bonus_game3_matches[imgRow]);
				}
			}	
		}
		//Default case: No winnings
		if(clickCount == 3 && totalSymRew == 0){
			message = "Sorry, you had no matches. Try again!";
			// displayMessage makes every later click return without scoring.
			displayMessage = true;
			yield break;
		}
		// The round pays out on the third open, or earlier once the slot total reaches 50; the
		// smallest product of prizes and reward is 50 × 45 = 2250, so any open whose amount
		// appears in reward reaches it.
		if(clickCount >=3 || totalSymRew >= 50){
			Debug.Log("Bonus Done totalSymRew:"+totalSymRew+" clickcount="+clickCount+" and total winnings:"+totalwinnings);
			found = true;
			GameObject.Find("MainGameObject").SendMessage("finishBonusTasks", totalSymRew);
			yield break;
		}
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// GetComponentsInChildren includes this object's own renderers, so the board itself is hidden
	/// as well.
	/// </summary>
	public void hideElements(){
		Component [] listOfChildren = this.GetComponentsInChildren(typeof(Renderer));
		foreach(Renderer child in listOfChildren){
			child.enabled=false;
		}
	}

	public void finishBonusRoutine(){
		(this.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).enabled = false;
		Debug.Log("Finsih Bonus Routine!!");
		Component [] listOfChildren = this.GetComponentsInChildren(typeof(Renderer));
		foreach(Renderer child in listOfChildren)
			child.enabled=false;
	}

	/// <summary>
	/// Clones emptyBItem as c plus i + 1 ("witem" with 0 gives "witem1") under the object named
	/// BonusGame3, at world (x, y) and 0.05 lower in z than this object.
	/// </summary>
	public void createBItem(float x,float y, int i, string c){
		GameObject thebonusButton  = (GameObject)Instantiate(emptyBItem, this.transform.position, Quaternion.identity);
		thebonusButton.name = (c+(i+1));
		thebonusButton.transform.parent = GameObject.Find("BonusGame3").transform;
		Vector3 buttonPos = thebonusButton.transform.position;
		buttonPos.x = x;
		buttonPos.y = y;
		buttonPos.z = this.transform.position.z - .05f;
		thebonusButton.transform.position = buttonPos;
	}

	/// <summary>
	/// Range(0, i) with ints returns 0..i-1 and i is then decremented, so each step swaps slot i
	/// with one of 0..i, a Fisher–Yates shuffle.
	/// </summary>
	public UnityScript.Lang.Array yatesshuffle(UnityScript.Lang.Array array) {
		
		int i = array.length;
		int j;
		object temp;
		while(i != 0) {
			j = (int)Mathf.Floor(UnityEngine.Random.Range(0,i));
			i--;
			temp = array[i];
			array[i] = array[j];
			array[j] = temp;
		}                                                      
		return array;
	}

	/// <summary>
	/// Keeping the first three of a shuffled 0..10 gives three distinct symbol indices; each witem
	/// slot is shown and a "bonussymbol_" name from its sprite is logged.
	/// </summary>
	public void paintwinsymbols(){
		UnityScript.Lang.Array newarray = 
			yatesshuffle( new int[]{0,1,2,3,4,5,6,7,8,9,10}).slice(0,3);
		for(int ahah = 0; ahah < newarray.length; ahah++)
			Debug.Log(newarray[ahah]);
		int paintamt = 3;
		
		Sprite[] SymbolSprites = (GameObject.Find("MainGameObject").GetComponent(typeof (theGame)) as theGame).SymbolSprites;
		for(var i=0; i < paintamt; i++){
			Transform newWinSymbol = this.transform.Find("witem"+(i+1));
			toggleShow(newWinSymbol.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);
			Transform symbolChild = newWinSymbol.transform.Find("symbol");
			string symbolName = "bonussymbol_"+SymbolSprites[(int)newarray[i]].name;
			Debug.Log("Update openedHistory "+symbolName);
		}
	}

	public void enableChildren(){
		Component[] listOfChildren = this.gameObject.GetComponentsInChildren(typeof(Renderer));
		foreach(Renderer child in listOfChildren){
			child.enabled=true;
			Debug.Log("Child name:"+child.name);
		}
	}

	/// <summary>
	/// Three witem slots go in a column, one card height plus ySpace apart, then the cards in rows
	/// of four, one card width plus xSpace apart.
	/// </summary>
	public void initCards(){
		float sizecardpx = (emptyBItem.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).bounds.size.x;
		float sizecardpy = (emptyBItem.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).bounds.size.y;
		float incX = sizecardpx+xSpace;
		float incY = sizecardpy+ySpace;
		createBItem(xWStart,yWStart,0,"witem");
		createBItem(xWStart,yWStart-incY,1,"witem");
		createBItem(xWStart,yWStart-incY*2,2,"witem");
		float myX = xStart;
		float myY = yStart;
		for(int i=0; i < cardCount; i++){
			int ran = UnityEngine.Random.Range(0,11);
			posArr[i] = ran;
			
			createBItem(myX,myY,i,cardPrefix);
			
			//every time is a row it gets incremented to the next row
			if((i+1) % 4 != 0)
			{
				myX = myX + incX;
			
			}else{
				// With 12 cards this runs after i = 3, 7 and 11, giving three rows of four.
				myX = xStart;
				myY = myY - incY;
			}
		}
	}

}
