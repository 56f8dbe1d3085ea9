/*
 * Opens the in-level store on its parachute tabs from a UI click. Start looks up three sets of tab
 * widgets by indexed names such as "tab0On" or "item2". click first runs lvl.hideAllChildWidgets
 * on the store object and then re-enables the store background and every widget of the three tabs.
 * It also hides the pause button and the win or game-over panel widgets, refreshes the crystal and
 * star counters and makes some particle effects and labels transparent. Last, it shows tab 0 as
 * the selected one.
 */
using UnityEngine;

public class parachutesTabClickOnLevel : MonoBehaviour
{
    private GameObject store;
    private GameObject build;
    private GameObject buildBlocked;
    private GameObject[] tabOn;
    private GameObject[] tabOff;
    private GameObject[] tabLabel;
    private GameObject[] item;
    private GameObject[] parachuteIcon;
    private GameObject[] angle;
    private GameObject[] parachutesLabel;
    private GameObject[] buyForLabel;
    private GameObject[] buyParachutesButton;
    private GameObject[] cryst;
    private GameObject[] parachutePriceLabel;
    private GameObject[] saveLabel;
    private level lvl;

    private int i;
    private GameObject music;
    private GameObject sfx;
    private sound clip;

    void Start()
    {
        music = GameObject.Find("music");
        sfx = GameObject.Find("sfx");
        clip = music.GetComponent<sound>();
        store = GameObject.Find("store");
        lvl = GameObject.Find("scripts").GetComponent<level>();
        tabOn = new GameObject[3];
        tabOff = new GameObject[3];
        tabLabel = new GameObject[3];
        item = new GameObject[3];
        parachuteIcon = new GameObject[3];
        angle = new GameObject[3];
        parachutesLabel = new GameObject[3];
        buyForLabel = new GameObject[3];
        buyParachutesButton = new GameObject[3];
        cryst = new GameObject[3];
        parachutePriceLabel = new GameObject[3];
        saveLabel = new GameObject[3];
        
        // Each array is filled by the same index i, so slot i of every array belongs to the same
        // tab, and all 3 names must exist in the scene.
        for (i = 0; i < 3; i++)
        {
            tabOn[i] = GameObject.Find("tab" + i + "On");
            tabOff[i] = GameObject.Find("tab" + i + "Off");
            tabLabel[i] = GameObject.Find("tab" + i + "Label");
            item[i] = GameObject.Find("item" + i);
            angle[i] = GameObject.Find("angle" + i);
            parachuteIcon[i] = GameObject.Find("parachute" + i + "Icon");
            parachutesLabel[i] = GameObject.Find("parachutes" + i + "Label");
            buyForLabel[i] = GameObject.Find("buyFor" + i + "Label");
            buyParachutesButton[i] = GameObject.Find("buyParachutes" + i + "Button");
            cryst[i] = GameObject.Find("cryst" + i);
            parachutePriceLabel[i] = GameObject.Find("parachutePrice" + i + "Label");
            saveLabel[i] = GameObject.Find("save" + i + "Label");
        }
    }

    /// <summary>
    /// The order matters here: the loop turns every tab's off-state on, and only afterwards is tab
    /// 0 switched to its on-state. Running the tab 0 step first would be undone by the loop.
    /// </summary>
    public void click()
    {
        lvl.hideAllChildWidgets(store);

        bool enable = true;
        UISprite storeIcon = store.GetComponent<UISprite>();
        lvl.backgroundPause.renderer.enabled = enable;
        storeIcon.enabled = enable;
        // Every tab starts as not selected: tabOn is hidden while tabOff, its collider, the item,
        // icons, labels, the buy button and the price label are all shown.
        for (i = 0; i < 3; i++)
        {
            tabOn[i].GetComponent<UISprite>().enabled = false;
            UILabel label = parachutePriceLabel[i].GetComponent<UILabel>();

            enable = true;

            tabOff[i].GetComponent<UISprite>().enabled = enable;
            enable = enable;
            tabOff[i].collider.enabled = enable;
            enable = enable;
            item[i].GetComponent<UISprite>().enabled = enable;
            enable = enable;
            tabLabel[i].GetComponent<UILabel>().enabled = enable;
            enable = enable;
            parachuteIcon[i].GetComponent<UISprite>().enabled = enable;
            enable = enable;
            angle[i].GetComponent<UISprite>().enabled = enable;
            enable = enable;
            parachutesLabel[i].GetComponent<UILabel>().enabled = enable;
            enable = enable;
            buyForLabel[i].GetComponent<UILabel>().enabled = enable;
            enable = enable;
            buyParachutesButton[i].collider.enabled = enable;
            enable = enable;
            buyParachutesButton[i].GetComponent<UISprite>().enabled = enable;
            enable = enable;
            cryst[i].GetComponent<UISprite>().enabled = enable;
            enable = enable;
            saveLabel[i].GetComponent<UILabel>().enabled = enable;
            label.enabled = enable;
        }

        // currentMenu records where the store was opened from: 1 if the level had finished, 2 if
        // it was still running.
        if (lvl.finish == true)
        {
            lvl.currentMenu = 1;
        }
        else
        {
            lvl.currentMenu = 2;
        }

        UISprite gameOverButtonBuyStore = lvl.buttonBuy.GetComponent<UISprite>();
        // With the store on top, the pause button and the whole result panel (score labels, stars,
        // win label, replay, forward and buy buttons) are disabled, so none of them can be seen or
        // pressed through it.
        enable = false;
        lvl.buttonPause.GetComponent<UIButton>().enabled = enable;
        enable = enable;
        lvl.buttonPause.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.buttonPause.collider.enabled = enable;
        enable = enable;
        lvl.starsLabel.enabled = enable;
        enable = enable;
        lvl.birdsLabel.enabled = enable;
        enable = enable;
        lvl.totalScoreLabel.enabled = enable;
        enable = enable;
        lvl.starsScoreLabel.enabled = enable;
        enable = enable;
        lvl.birdsScoreLabel.enabled = enable;
        enable = enable;
        lvl.starRight.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.starMiddle.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.starLeft.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.youWinLabel.enabled = enable;
        enable = enable;
        lvl.gameOverForm.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.totalScoreCaptionLabel.enabled = enable;
        enable = enable;
        lvl.buttonReplay.collider.enabled = enable;
        enable = enable;
        lvl.buttonReplay.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.buttonForward.collider.enabled = enable;
        enable = enable;
        lvl.buttonForward.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.buttonBuy.collider.enabled = enable;
        gameOverButtonBuyStore.enabled = enable;
        // Each entry of starEarnPlay matches one star sprite (0 left, 1 middle, 2 right). For an
        // earned star, the first child sprite of that star is hidden.
        if (lvl.starEarnPlay[0] == true)
        {
            lvl.starLeft.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
        }
        if (lvl.starEarnPlay[1] == true)
        {
            lvl.starMiddle.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
        }
        if (lvl.starEarnPlay[2] == true)
        {
            lvl.starRight.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
        }
        // Counts become label text by concatenating them with an empty string, so 12 crystals
        // shows as "12".
        lvl.crystLabel.text = lvl.statistics.crystalsCount + "";
        lvl.starsCollectedLabel.text = lvl.statistics.starsCount + "";
        
        // White with alpha 0 makes the dust particles, the star splash and the try-again label
        // fully transparent, so they don't show over the store.
        for (i = 0; i < lvl.dustOld.particleEmitter.renderer.materials.Length; i++)
        {
            lvl.dustOld.particleEmitter.renderer.materials[i].color = new Color(1f, 1f, 1f, 0f);
        }
        lvl.starSplash.particleEmitter.renderer.material.color = new Color(1f, 1f, 1f, 0f);
        lvl.tryAgainLabel.color = new Color(1f, 1f, 1f, 0f);
        UILabel gameTryAgainLabelStore = lvl.youHaveLostLabel;
        // Tab 0's off-state, save label and angle are hidden here, together with the lost-game
        // widgets (buy, try-again replay, parachute icon and the no-parachutes and you-have-lost
        // labels).
        enable = false;
        tabOff[0].GetComponent<UISprite>().enabled = enable;
        enable = enable;
        tabOff[0].collider.enabled = enable;
        enable = enable;
        saveLabel[0].GetComponent<UILabel>().enabled = enable;
        enable = enable;
        angle[0].GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.buttonBuy.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.buttonBuy.collider.enabled = enable;
        enable = enable;
        lvl.buttonTryAgainReplay.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.buttonTryAgainReplay.collider.enabled = enable;
        enable = enable;
        lvl.parachute.GetComponent<UISprite>().enabled = enable;
        enable = enable;
        lvl.youDontHaveParachutesLabel.enabled = enable;
        enable = enable;
        gameTryAgainLabelStore.enabled = enable;
        // tabOn[0] is switched on last, after the loop and the tab 0 hiding, which leaves tab 0
        // shown as the active tab.
        tabOn[0].GetComponent<UISprite>().enabled = true;
        // Random.Range with integers excludes the upper bound, so any click clip can be picked.
        sfx.audio.PlayOneShot(clip.click[Random.Range(0, clip.click.Length)]);
    }
}
