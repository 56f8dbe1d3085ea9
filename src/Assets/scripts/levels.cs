using UnityEngine;

/// <summary>
/// Level selection screen. It moves between five houses, opens the bonus menu, store and level
/// select, and starts a level.
/// </summary>
public class levels : MonoBehaviour
{
    //выбор уровня
    
    private static GameObject lvls;
    
    //переменные для обработки анимации
	internal GameObject cameraUI,cameraMain;//камера
	
	internal GameObject buttonTurnLeft,//кнопка переключения
                     buttonTurnRight;//кнопка переключения
	
    internal GameObject build,         //кнопка запуска уровня
                      buildBlocked;  //блокировщик кнопки запуска уровня
    
    internal GameObject buttonBuy,     //кнопка покупки бонуса
                      buttonStore;   //кнопка магазина
	
	internal GameObject sfx;           //звуки приложения
	
	internal GameObject music;         //музыка приложения
	
	internal GameObject birdmeter,     //счетчик птиц
                      starmeter,     //счетчик звезд
                      crystmeter,    //счетчик кристаллов
                      parachutemeter;//счетчик парашютов
	
	internal GameObject uiRoot;
	
	internal GameObject pauseBackground;//фон "паузы"
    
    internal GameObject playButton;//кнопка "играть" при выборе бонусов
    
    internal GameObject store;//белая подложка для элементов меню, не относящихся к покупке бонусов
    
    internal GameObject storePanel;//магазин кристаллов
    
    internal GameObject storeStarPanel;//магазин звезд
    
    internal GameObject wallStarPanel;//магазин звезд по стене
    
    internal GameObject[] bonusSelection;//область, выбранная в данный момент для активации бонусом выбора
    
    internal GameObject[] bonusIconDisabled;//серая иконка бонуса
    
    internal GameObject[] bonusIcon;//иконка бонуса
    
    internal GameObject[] bonus;//кнопки бонусов
    
    internal GameObject[] bonusBuy;//иконки "+" в бонусах
    
    private GameObject[] bonusCountCircle;//кружочки, окружающие количество бонусов
    
    private GameObject[] buildImages;
	
	internal houseEvents houseEv;//скрипт с обработчиком событий
	
	internal UILabel tapOnBonusLabel,//надпись тап по бонусу
                   youHaveMaximumLabel,//надпись у вас максимум
                   bonusPriceLabel,//надпись цены бонуса
                   youDontHaveLabel,//надпись не хватает
                   levelNumberLabel;//надпись с номером уровня
    
    internal UILabel[] bonusCountLabel;//количество бонусов
    
    internal UILabel[] bonusLabel;//надпись с описанием бонуса
    
    internal UILabel[] bonusTooltip;//надпись с названием бонуса
	
	private UILabel warningLabel,//надпись с предупреждением
					birdsCollectedLabel,//надпись с количеством птиц
                    starsCollectedLabel,  //надпись с количеством звезд
					parachutesLabel,//надпись с количеством парашютов
					timerLabel,     //надпись с таймером перед получением парашюта
					noServerConnectionLabel,//надпись с сообщением об отключении сервера данных
                    chooseYourBonusLabel;//надпись перед бонусами
    
    private UIWidget meters;//панель счетчиков
    
    internal UISprite wall,//стена под меню
                    buyPanel;//панель под командой купить
	
    private market iap;//скрипт покупок
    
    private stats statistics;//статистика
	
	private sound clip;//набор звуков
    
    private Vector3 metersScale;//масштаб панели счетчиков
	
	/// <summary>
	/// Set on a move to house 1 or 5, and cleared in Update once the camera stops.
	/// </summary>
	private bool waitForDisable;//ожидание остановки камеры для отключения кнопки
	
	public bool showBonuses;//показано ли меню бонусов
	
	//переменные для циклов переключения
	private int i;//счетчик циклов
	
	internal int level;//выбранный уровень
    
    internal int currentMenu;//текущее открытое меню
    
	//инициализация переменных на старте уровня
    void Awake()
	{
        //масштабируем панель счетчиков
        meters = GameObject.Find("meters").GetComponent<UIWidget>();
        // Scale grows linearly with the aspect ratio: 0.9109 * width / height + 0.4668. For
        // example, 16:9 landscape gives about 2.086 and 4:3 gives about 1.681. The float factor is
        // multiplied in before the division, so width / height is not truncated as integer
        // division (16 / 9 would give 1). Z is set to 0.
        metersScale.Set(0.9109f*Screen.width/Screen.height + 0.4668f,0.9109f*Screen.width/Screen.height + 0.4668f,0f);
        meters.transform.localScale = metersScale;
		showBonuses = false;
		
		waitForDisable = false;
		//инициализация камер
		cameraUI = GameObject.Find("cameraUI");
		cameraMain = GameObject.Find("cameraMain");
		
		//инициализация кнопки переключения левых
		buttonTurnLeft = GameObject.Find("buttonTurnLeft");
		
		//инициализация кнопки переключения правых
		buttonTurnRight = GameObject.Find("buttonTurnRight");
                
        //инициализация кнопки разблокировщика зеленой
        build = GameObject.Find("build");
                
        //инициализация кнопки разблокировщика красной
        buildBlocked = GameObject.Find("buildBlocked");
        
        //получение ссылок на счетчики
        birdmeter = GameObject.Find("birdmeter");
        starmeter = GameObject.Find("starmeter");
        crystmeter = GameObject.Find("crystmeter");
        parachutemeter = GameObject.Find("parachutemeter");
        
        //инициализация фона "паузы"
        pauseBackground = GameObject.Find("pauseBackground");
        
        playButton = GameObject.Find("playButton");
        
        //выставляем кнопку "купить"
		buttonBuy = GameObject.Find("bonusBuy");
        
        //выставляем меню
        store = GameObject.Find("store");
		
		//инициализация кнопки магазина
		buttonStore = GameObject.Find("buttonBuy");
        
        //инициализация магазина кристаллов
        storePanel = GameObject.Find("storePanel");
        
        //инициализация меню покупки звезд
        storeStarPanel = GameObject.Find("storeStarPanel");
        
        wallStarPanel = GameObject.Find("wallStoreStarPanel");
        
        //выделяем память под основные наборы
		bonus = new GameObject[3];
        bonusSelection = new GameObject[3];
        bonusCountCircle = new GameObject[3];
        bonusIcon = new GameObject[3];
        bonusIconDisabled = new GameObject[3];
        bonusBuy = new GameObject[3];
        
        bonusCountLabel = new UILabel[3];
        bonusLabel = new UILabel[3];
        bonusTooltip = new UILabel[3];
                
        //инициализация бонусов
        for(i=0;i<3;i++)
        {
            //инициализация выбранного бонуса
            bonus[i] = GameObject.Find("bonus"+i);
		
            bonusSelection[i] = GameObject.Find("bonus"+i+"Selection");
            bonusCountCircle[i] = GameObject.Find("bonus"+i+"Count");
            bonusIcon[i] = GameObject.Find("bonus"+i+"Icon");
            bonusIconDisabled[i] = GameObject.Find("bonus"+i+"Disabled");
            bonusBuy[i] = GameObject.Find("bonus"+i+"Buy");
            
            bonusCountLabel[i] = GameObject.Find("bonus"+i+"CountLabel").GetComponent<UILabel>();
            bonusLabel[i] = GameObject.Find("bonus"+i+"Label").GetComponent<UILabel>();
            bonusTooltip[i] = GameObject.Find("bonus"+i+"TooltipLabel").GetComponent<UILabel>();
        }
		
		//инициализация объекта звука
        sfx = GameObject.Find("sfx");
		
		//инициализация объекта музыки
        music = GameObject.Find("music");
		// The sound sets come from the music object. The statistics and purchase scripts both live
		// on "stats".
		clip = music.GetComponent<sound>();
		
		//инициализация объекта статистики
		statistics = GameObject.Find("stats").GetComponent<stats>();
        
		//инициализация объекта покупки
        iap = GameObject.Find("stats").GetComponent<market>();
		
		//инициализация надписей
		warningLabel = GameObject.Find("warningLabel").GetComponent<UILabel>();
		
		birdsCollectedLabel = GameObject.Find("birdsCollectedLabel").GetComponent<UILabel>();
        starsCollectedLabel = GameObject.Find("starsCollectedLabel").GetComponent<UILabel>();
		parachutesLabel = GameObject.Find("parachutesLabel").GetComponent<UILabel>();
		timerLabel = GameObject.Find("timerLabel").GetComponent<UILabel>();
		noServerConnectionLabel = GameObject.Find("noServerConnectionLabel").GetComponent<UILabel>();
        tapOnBonusLabel = GameObject.Find("tapOnBonusLabel").GetComponent<UILabel>();
        chooseYourBonusLabel = GameObject.Find("chooseYourBonusLabel").GetComponent<UILabel>();
        youHaveMaximumLabel = GameObject.Find("youHaveMaximumLabel").GetComponent<UILabel>();
        bonusPriceLabel = GameObject.Find("bonusPriceLabel").GetComponent<UILabel>();
        youDontHaveLabel = GameObject.Find("youDontHaveLabel").GetComponent<UILabel>();
        levelNumberLabel = GameObject.Find("levelNumberLabel").GetComponent<UILabel>();
        
        //заполняем спрайт стены
        wall = GameObject.Find("wall").GetComponent<UISprite>();
        
        //заполняем спрайт панели под покупками
        buyPanel = GameObject.Find("buyPanel").GetComponent<UISprite>();
		
		//инициализация объекта домика
        houseEv = GameObject.Find("scripts").GetComponent<houseEvents>();
		
		//проверяем количество собранных птиц
		int temp = 0;
		// statistics.data holds five ints per level, and slot 1 of each record is summed. Integer
		// division drops a trailing record that has fewer than five values.
		for(i=0; i<(statistics.data.Length/5); i++)
		    temp += statistics.data[i*5+1];//количество собранных птиц прибавляем
        
		//ставим собранное количество птиц в соответствующую надпись
		birdsCollectedLabel.text = temp+"";
		
		//ставим собранное количество звезд в соответствующую надпись
		starsCollectedLabel.text = statistics.starsCount+"";
        
        crystmeter.transform.GetChild(0).GetComponent<UILabel>().text = statistics.crystalsCount+"";//ставим собранное количество кристаллов в соответствующую надпись
        
		//ставим сбереженные парашюты в соответствующую надпись
		parachutesLabel.text = (long)(statistics.parachutesCount+statistics.disposableParachutes)+"";
		
        //начинаем проигрывать музыку
		if(!music.audio.isPlaying && statistics.musicTrigger > 0)
		{
            music.audio.clip = clip.levelMusic[0];
            // Returning from a level starts the music at half volume.
            if(statistics.currentLevel > -1)
                music.audio.volume = 0.5f;
            music.audio.Play();
        }
        
        metersScale.Set(0.9109f*Screen.width/Screen.height + 0.4668f,0.9109f*Screen.width/Screen.height + 0.4668f,0f);
        meters.transform.localScale = metersScale;
        
        //ставим бонус в неиспользованное состояние
        statistics.bonusSelected = -1;
        
        //сохраняем статистику
        statistics.Save();
        
        // -1 means no store menu is open. Values 0 to 2 are read in buttonBackClick.
        currentMenu = -1;
    }   
	
	//обработчик событий уровня
    void Update()
    {
        //если нажали "Escape"
        if(Input.GetKeyDown(KeyCode.Escape))
            buttonBackClick();
		
		//если остановилась камера
		if(waitForDisable && !cameraMain.animation.isPlaying)
		{
			//выключаем кнопки
                if(houseEv.level < 2)
		        {
		            buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = false;
		        }
                else
                {
		            buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = false;
                }
			
			//отчищаем триггер
			waitForDisable = false;
		}
        
        //проверка парашютов для показа таймера
		if(statistics.parachutesCount >= statistics.parachutesMaximum)//если они максимальны
        {
			timerLabel.enabled = false;//выключаем надпись таймера
        }
		else//если нет
		{
			timerLabel.enabled = true;//включаем надпись таймера
		}
		//надпись с количеством парашютов
		//ставим сбереженные парашюты в соответствующую надпись
		parachutesLabel.text = (long)(statistics.parachutesCount+statistics.disposableParachutes)+"";
		
		//если парашюты будут востанавливаться
        //выводим таймер в формате минуты:секунды
        float time = statistics.timer+1f;
		// Formats as minutes:seconds with a zero-padded seconds part. The added 1 second rounds up
		// the truncated value. For example, timer 64.3 gives 65.3, shown as "1:05", and timer 0.4
		// shows "0:01".
		timerLabel.text = (long)(time/60f) +
			":"+
			((time - (long)(time/60f)*60f) < 10f ? "0":"") +
			((long)(time - (long)(time/60f)*60f));
      
		//если парашюты появились, убираем блокировщик
		if(houseEv.playBlocked.collider.enabled && statistics.parachutesCount > 0f)
			houseEv.hidePlayBlockMenu();
		
		//если нет подключения
		if(statistics.haveInternet == 0)
			noServerConnectionLabel.enabled = true;//включаем надпись, сообщающую об отключении сервера данных
		else
        {
			noServerConnectionLabel.enabled = false;//выключаем надпись, сообщающую об отсутствии соединения с сервером
        }
        
        // This is recomputed every frame so the panel follows resolution and orientation changes.
        metersScale.Set(0.9109f*Screen.width/Screen.height + 0.4668f,0.9109f*Screen.width/Screen.height + 0.4668f,0f);
        //масштабируем панель счетчиков
        meters.transform.localScale = metersScale;

		//если вернулись назад после попытки запуска уровня
		if(statistics.currentLevel > -1)
		{
			houseChange();//меняем дом на нужный
			
			//если на данный уровень есть открытые птички
			if(statistics.data[statistics.currentLevel*5] > 0)
			{
				if(statistics.nextButtonClick)//если нажали кнопку дальше
				{
					statistics.nextButtonClick = false;
					
					// Levels 6, 12, 18 and 24 are the first level of houses 2 to 5. For these, the
					// camera animates to the new house instead of opening the bonus menu.
					if(statistics.currentLevel!=6&&statistics.currentLevel!=12&&statistics.currentLevel!=18&&statistics.currentLevel!=24)
                    {
                        showBonusMenu();
                        build.collider.enabled = buildBlocked.collider.enabled = false;
                        levelNumberLabel.text = "Level "+(statistics.currentLevel+1);
                    }
                    
                    //если на доме нужно показать надпись "тапни тут чтоб играть"
					if(statistics.tapToPlay[statistics.currentLevel/6] > 0)
            			houseEv.tapToPlayLabels[statistics.currentLevel/6].renderer.enabled = true;
   										
                    //проигрываем анимации
                    switch(statistics.currentLevel)
                    {        
                        case 6:
							cameraMain.animation.Play("cameraMainMoveLevel1_2");
							cameraUI.animation.Play("cameraUIMoveLevel1_2");
                            break;
						case 12:
							cameraMain.animation.Play("cameraMainMoveLevel2_3");
							cameraUI.animation.Play("cameraUIMoveLevel2_3");
                            break;
						case 18:
							cameraMain.animation.Play("cameraMainMoveLevel3_4");
							cameraUI.animation.Play("cameraUIMoveLevel3_4");
                            break;
						case 24:
							cameraMain.animation.Play("cameraMainMoveLevel4_5");
							cameraUI.animation.Play("cameraUIMoveLevel4_5");
                            break;
                    }   
				}
				else//иначе включаем кнопки переключения уровней 
				{
					houseEv.levelChangeEnabled(true);
				}
            }
			else//показываем надпись, говорящую о том, что данный уровень еще закрыт и нужно играть дальше
			{
				build.collider.enabled = false;
				buildBlocked.collider.enabled = true;
			}
			
			//сохраняем текущий уровень
			level = statistics.currentLevel+1;
			
			//обнуляем текущий уровень
			statistics.currentLevel = -1;
		}

        //если парашюты закончились и нажали старт
		if(statistics.currentLevel == -2 && statistics.buyClick < 1)
		{
			houseChange();//меняем дом на нужный
			houseEv.showPlayBlockMenu();//включаем кнопки запрета перехода на след дом
			statistics.currentLevel = -1;
		}
        
        if(statistics.buyClick>0)
        {
            GameObject tab = GameObject.Find("tab2Off");
            tab.GetComponent<upgradeTabClick>().click();
            // The chained assignment clears buyClick and sets currentMenu to 0, so Back later
            // restores the house view.
            statistics.buyClick = currentMenu = 0;
        }
    }
	
	//обработчики нажатий на кнопки
    public void buttonTurnLeftClick()
	{ 
		//узнаем в каком доме мы сейчас
		int tempLevel = houseEv.level;
		
		switch (tempLevel)
		{
		// Leaving house 5 brings back the right arrow that was hidden on arrival.
		case 5:
			cameraMain.animation.Play("cameraMainMoveLevel5_4");
			cameraUI.animation.Play("cameraUIMoveLevel5_4");
			buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = true;
			break;
		case 4:
			cameraMain.animation.Play("cameraMainMoveLevel4_3");
			cameraUI.animation.Play("cameraUIMoveLevel4_3");
			break;
		case 3:
			cameraMain.animation.Play("cameraMainMoveLevel3_2");
			cameraUI.animation.Play("cameraUIMoveLevel3_2");
			break;
		case 2:
			cameraMain.animation.Play("cameraMainMoveLevel2_1");
			cameraUI.animation.Play("cameraUIMoveLevel2_1");
			// The left arrow is hidden in Update once the camera reaches house 1.
			waitForDisable = true;
			break;
		}

		//выключаем надпись c предупреждением
		warningLabel.enabled = false;
		
		//включаем кружочки и надписи с количеством птиц
		if(!houseEv.houses[tempLevel-1].renderer.enabled)
		{
			houseEv.birdHouses[tempLevel-1].renderer.enabled = 
					houseEv.circles[tempLevel-1].renderer.enabled = 
					houseEv.birdCounts[tempLevel-1].renderer.enabled = true;
		}
				
		//если это не домик 1, то меняем домик уровня
		if(tempLevel> 1)
		{
			houseEv.level--;
			
			//включаем/отключаем кнопки в зависимости от состояния домика
			build.collider.enabled = houseEv.houses[houseEv.level-1].renderer.enabled;
            buildBlocked.collider.enabled = !houseEv.houses[houseEv.level-1].renderer.enabled;
		}
		
		//звуковой трек
        sfx.audio.PlayOneShot(clip.houseTurn[Random.Range(0,clip.houseTurn.Length)]);
	}
	
	public void buttonTurnRightClick()
	{ 
		//узнаем в каком доме мы сейчас
		int tempLevel = houseEv.level;
		
		switch (tempLevel)
		{
		// Leaving house 1 brings back the left arrow.
		case 1:
			cameraMain.animation.Play("cameraMainMoveLevel1_2");
			cameraUI.animation.Play("cameraUIMoveLevel1_2");
			buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = true;
			break;
		case 2:
			cameraMain.animation.Play("cameraMainMoveLevel2_3");
			cameraUI.animation.Play("cameraUIMoveLevel2_3");
			break;
		case 3:
			cameraMain.animation.Play("cameraMainMoveLevel3_4");
			cameraUI.animation.Play("cameraUIMoveLevel3_4");
			break;
		case 4:
			cameraMain.animation.Play("cameraMainMoveLevel4_5");
			cameraUI.animation.Play("cameraUIMoveLevel4_5");
			// The right arrow is hidden in Update once the camera reaches house 5.
			waitForDisable = true;
			break;
		}
		
		//выключаем надпись c предупреждением
		warningLabel.enabled = false;
		
		//включаем кружочки и надписи с количеством птиц
		if(!houseEv.houses[tempLevel-1].renderer.enabled)
		{
			houseEv.birdHouses[tempLevel-1].renderer.enabled = 
					houseEv.circles[tempLevel-1].renderer.enabled = 
					houseEv.birdCounts[tempLevel-1].renderer.enabled = true;
		}
		
		//если это не домик 5, то меняем домик уровня
		if(tempLevel < 5)
		{
			houseEv.level++;
			
			//включаем/отключаем кнопки в зависимости от состояния домика
			build.collider.enabled = houseEv.houses[houseEv.level-1].renderer.enabled;
			buildBlocked.collider.enabled = !houseEv.houses[houseEv.level-1].renderer.enabled;
		}
        
        //звуковой трек
        sfx.audio.PlayOneShot(clip.houseTurn[Random.Range(0,clip.houseTurn.Length)]);  
	}
	
    public void buttonBackClick()
	{
		// Back closes the topmost layer first: store, then the bonus wall, then level icons or the
		// play block. Only when none of these is shown does it return to the main menu.
		if(store.GetComponent<UISprite>().enabled)
		{
			hideAllChildWidgets(store);
			// currentMenu tells which view opened the store: 0 for the house view, 1 for level
			// select, 2 for the bonus menu. All arrows are re-enabled first, and then the one at
			// house 1 or 5 is hidden again.
			if(currentMenu == 0)
			{	
				pauseBackground.renderer.enabled = false;
				build.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnRight.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled = true;
				if(houseEv.level < 2)
				{
					buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = false;
				}
				if(houseEv.level > 4)
				{
					buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = false;
				}
			}
			else if(currentMenu == 1)
			{
				houseEv.levelChangeEnabled(true);
			}
            else if(currentMenu == 2)
            {
                showBonusMenu();
            }
			buttonStore.collider.enabled = buttonStore.GetComponent<UISprite>().enabled = true;
			currentMenu = -1;
		}
		else if(wall.enabled)
		{
			hideAllChildWidgets(wall.gameObject);
            hideBonusMenu();
            houseEv.levelChangeEnabled(true);
		}
		else if(houseEv.levelIconsEnabled[0].GetComponent<UISprite>().enabled ||
				houseEv.levelIconsDisabled[0].GetComponent<UISprite>().enabled ||
				houseEv.playBlocked.collider.enabled)
        {
			houseEv.levelChangeEnabled(false);
			houseEv.hidePlayBlockMenu();
        }
		//если выключены кнопки выбора уровня
		else if(!houseEv.levelIconsEnabled[0].GetComponent<UISprite>().enabled &&
				!houseEv.levelIconsDisabled[0].GetComponent<UISprite>().enabled &&
				!wall.enabled &&
				!houseEv.playBlocked.collider.enabled)//выход в главное меню
        {
           Application.LoadLevel("menuMain");//обращаемся в menuMain
        }
		
		//звуковой трек
        sfx.audio.PlayOneShot(clip.click[Random.Range(0,clip.click.Length)]);
    }
	
	public void buttonHouseClick()
	{
		// Both refillable and disposable parachutes allow opening level select. Otherwise the play
		// block menu is shown.
		if(statistics.parachutesCount+statistics.disposableParachutes > 0)
			houseEv.levelChangeEnabled(true);
		else
			houseEv.showPlayBlockMenu();
	}
	public void buttonHouseBlockedClick()
	{
		int tempLevel = houseEv.level-1;
		string getString = "";
		
		//выключаем круги и отключаем надписи с числами в них
		houseEv.birdHouses[tempLevel].renderer.enabled = 
					houseEv.circles[tempLevel].renderer.enabled = 
					houseEv.birdCounts[tempLevel].renderer.enabled = false;
		
		//производим считывание количества птиц
		for(int j=1; j<houseEv.birdCounts[tempLevel].GetComponent<TextMesh>().text.Length; j++)
		    getString += houseEv.birdCounts[tempLevel].GetComponent<TextMesh>().text[j];
		
		//говорим, в каком количестве собирать птиц
		warningLabel.SetAnchor(houseEv.circles[houseEv.level-1]);
		warningLabel.text = "Collect "+getString+" birds\nif you want\nto play\nat this level";
		
		//включаем надпись с предупреждением
		warningLabel.enabled = true;
	}
    public void showBonusMenu()
    {
        houseEv.levelChangeEnabled(false);
        
        // Opening the menu disables level selection, turning arrows and the start button.
        // hideBonusMenu reverses the same set.
        wall.enabled = levelNumberLabel.enabled = buyPanel.enabled = playButton.GetComponent<UISprite>().enabled = playButton.GetComponent<UIButton>().enabled = playButton.collider.enabled = pauseBackground.renderer.enabled = tapOnBonusLabel.enabled = chooseYourBonusLabel.enabled = showBonuses = true;
        
        build.collider.enabled = buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = false;
        
        for(i=0;i<3;i++)
        {
            bonusIcon[i].GetComponent<UISprite>().enabled = bonusCountLabel[i].enabled = bonusCountCircle[i].GetComponent<UISprite>().enabled = bonus[i].GetComponent<UIButton>().enabled = bonus[i].GetComponent<UISprite>().enabled = bonus[i].collider.enabled = true;
            
            bonusIconDisabled[i].GetComponent<UISprite>().enabled = false;
            
            // bonusOpen at 0 or below shows the grey icon with the button disabled. At 1 the
            // unlock animation plays once and the state moves to 2, so later openings skip it.
            if(statistics.bonusOpen[i]> 0)
            {
                if(statistics.bonusOpen[i] == 1)
                {
                    bonusIcon[i].animation.Play();
                    bonusIconDisabled[i].animation.Play();
                    statistics.bonusOpen[i] = 2;
                }
            }
            else
            {
                bonusIcon[i].GetComponent<UISprite>().enabled = bonusCountLabel[i].enabled = bonusCountCircle[i].GetComponent<UISprite>().enabled = bonus[i].GetComponent<UIButton>().enabled = bonus[i].collider.enabled = false;
                
                bonusIconDisabled[i].GetComponent<UISprite>().enabled = true;
            }
            
            // A count of 0 shows "+" in place of a number.
            if(statistics.bonusCount[i] > 0)
            {
                bonusCountLabel[i].text = statistics.bonusCount[i]+"";
            }
            else
            {
                bonusCountLabel[i].text = "+";
            }
        }
        // The house's first child is hidden while the menu is open, and hideBonusMenu turns it
        // back on.
        for(i=0;i<houseEv.houses.Length;i++)
        {
            houseEv.houses[i].transform.GetChild(0).renderer.enabled = false;
        }
    }
    
    public void hideBonusMenu()
    {
        wall.enabled = bonusPriceLabel.enabled = buttonBuy.collider.enabled = buttonBuy.GetComponent<UISprite>().enabled = levelNumberLabel.enabled = youDontHaveLabel.enabled = youHaveMaximumLabel.enabled = buyPanel.enabled = playButton.GetComponent<UISprite>().enabled = playButton.GetComponent<UIButton>().enabled = playButton.collider.enabled = pauseBackground.renderer.enabled = tapOnBonusLabel.enabled = chooseYourBonusLabel.enabled = showBonuses = false;
        
        build.collider.enabled = buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = true;
        
        for(i=0;i<3;i++)
        {
            bonus[i].GetComponent<UISprite>().enabled = bonusSelection[i].GetComponent<UISprite>().enabled = bonusIconDisabled[i].GetComponent<UISprite>().enabled = bonusTooltip[i].enabled = bonusLabel[i].enabled = bonusBuy[i].GetComponent<UISprite>().enabled = bonusCountLabel[i].enabled = bonusCountCircle[i].GetComponent<UISprite>().enabled = bonusIcon[i].GetComponent<UISprite>().enabled = bonus[i].collider.enabled = bonus[i].GetComponent<UIButton>().enabled = false;
        }
        for(i=0;i<houseEv.houses.Length;i++)
        {
            houseEv.houses[i].transform.GetChild(0).renderer.enabled = true;
        }
    }
    
    public void bonusBuyClick()
    {
        // Only the first slot whose selection sprite is enabled is handled. If none is enabled,
        // nothing happens.
        for(i=0;i<bonusSelection.Length;i++)
        {
            if(bonusSelection[i].GetComponent<UISprite>().enabled)
            {
                // The count is capped at 9. Buying is refused once it is above 8.
                if(statistics.bonusCount[i]>8)
                {
                    bonusLabel[i].enabled = bonusTooltip[i].enabled = false;
                    youHaveMaximumLabel.enabled = true;
                }
                else if(statistics.starsCount-bonus[i].GetComponent<bonusIconClick>().bonusPrice>=0)
                {
                    //списываем звезды и добавляем бонус
                    statistics.starsCount-=bonus[i].GetComponent<bonusIconClick>().bonusPrice;
                    statistics.bonusCount[i]++;
                    
                    //обновляем надписи с количеством звезд и бонусов
                    starsCollectedLabel.text = statistics.starsCount+"";
                    bonusCountLabel[i].text = statistics.bonusCount[i]+"";
                    // Resetting before PlayForward restarts the pulse on every purchase, even if
                    // the previous one is still running.
                    bonusCountCircle[i].GetComponent<TweenScale>().ResetToBeginning();
                    bonusCountCircle[i].GetComponent<TweenScale>().PlayForward();
                    //звук покупки
                    sfx.audio.PlayOneShot(clip.buy[Random.Range(0,clip.buy.Length)]);
                }
                else
                {
                    //звезд не хватает - показываем магазин звезд
					GameObject tempStarPanel = GameObject.Find("wallStoreStarPanel");
                    GameObject notEnoughLabel = GameObject.Find("wallNotEnoughStarsLabel");
					GameObject starCountLabel = GameObject.Find("wallStarCountLabel");
					GameObject starSprite = GameObject.Find("wallStarSprite");
					GameObject starShadowSprite = GameObject.Find("wallStarShadowSprite");
					GameObject buyStarButton = GameObject.Find("wallBuyStarsButton");
                    GameObject crystalInStore = GameObject.Find("wallCrystal");
                    GameObject buyStarLabel = GameObject.Find("wallBuyStarsLabel");
                    GameObject closeButton = GameObject.Find("wallCloseStar");
                    GameObject buyForLabel = GameObject.Find("wallBuyForLabel");
                    GameObject panelUnderStarPanel = GameObject.Find("wallPanelUnderStar");
                    panelUnderStarPanel.GetComponent<UISprite>().enabled = crystalInStore.GetComponent<UISprite>().enabled = buyStarLabel.GetComponent<UILabel>().enabled = buyForLabel.GetComponent<UILabel>().enabled = closeButton.collider.enabled = closeButton.GetComponent<UISprite>().enabled = buyStarButton.collider.enabled = buyStarButton.GetComponent<UISprite>().enabled = starShadowSprite.GetComponent<UISprite>().enabled = starSprite.GetComponent<UISprite>().enabled = starCountLabel.GetComponent<UILabel>().enabled = notEnoughLabel.GetComponent<UILabel>().enabled = tempStarPanel.collider.enabled = tempStarPanel.GetComponent<UISprite>().enabled = true;
				}
                break;
            }
        }
    }
	
	public void playLevel()
	{
        music.audio.Stop();
        sfx.audio.PlayOneShot(clip.click[Random.Range(0,clip.click.Length)]);
		Application.LoadLevel("level" + level);
	}
    
    //вырубаем все виджеты для анимации
	public void hideAllChildWidgets(GameObject widgetsToHide)
	{
		// Only components are disabled, not GameObjects, so animations on these objects keep
		// running.
		if(widgetsToHide.GetComponent<UISprite>() != null)
    		widgetsToHide.GetComponent<UISprite>().enabled = false;
    	if(widgetsToHide.GetComponent<UILabel>() != null)
    		widgetsToHide.GetComponent<UILabel>().enabled = false;
    	if(widgetsToHide.collider != null)
    		widgetsToHide.collider.enabled = false;
		
    	// The local i hides the field i. Recursion here therefore cannot disturb a caller's loop
    	// over the shared field counter.
    	for(int i=0;i<widgetsToHide.transform.childCount;i++)
    		hideAllChildWidgets(widgetsToHide.transform.GetChild(i).gameObject);
	}
    
    public void houseChange()
    {
		Vector3 getPosition = new Vector3(0f,0f);
		Vector3 getPositionUI = new Vector3(0f,0f);
		
		// Each house holds six zero-based levels, so house = currentLevel / 6 + 1. For example,
		// currentLevel 13 gives house 3.
		houseEv.level = statistics.currentLevel/6+1;
        // Both arrows are enabled first, then the one at house 1 or 5 is switched off below.
        buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = true;
		pauseBackground.renderer.enabled = false;
		
		switch(houseEv.level)
		{
		case 1:
    		// The camera snaps into place without animation. Main X steps 7.5 per house, and UI X
    		// steps about 562.5, rounded to 562, 1125, 1687 and 2250. A level outside 1 to 5
    		// leaves both cameras where they are.
    		getPosition.Set(0f,0.55f,1f);
    		getPositionUI.Set(0f,0f,1f);
			
			cameraMain.transform.position = getPosition;
			cameraUI.transform.position = getPositionUI;
			
			buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = false;
			break;
		case 2:
			getPosition.Set(7.5f,0.55f,1f);
    		getPositionUI.Set(562f,0f,1f);
			
			cameraMain.transform.position = getPosition;
			cameraUI.transform.position = getPositionUI;
			break;
		case 3:
			getPosition.Set(15f,0.55f,1f);
    		getPositionUI.Set(1125f,0f,1f);
			
			cameraMain.transform.position = getPosition;
			cameraUI.transform.position = getPositionUI;
			break;
		case 4:
			getPosition.Set(22.5f,0.55f,1f);
			getPositionUI.Set(1687f,0f,1f);
			
			cameraMain.transform.position = getPosition;
			cameraUI.transform.position = getPositionUI;
			break;
		case 5:
			getPosition.Set(30f,0.55f,1f);
    		getPositionUI.Set(2250f,0f,1f);
			
			cameraMain.transform.position = getPosition;
			cameraUI.transform.position = getPositionUI;
			
			buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = false;
			break;
		}
    }
    
    public void close()
	{
        // Hides every widget and collider of the three store panels.
        hideAllChildWidgets(storePanel);
        hideAllChildWidgets(storeStarPanel);
        hideAllChildWidgets(wallStarPanel);
	}
}
