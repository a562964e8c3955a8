/*
 * Opens one how-to section when its button is released: that section's label is shown and the
 * other four are hidden. The arrow sprites and the skip, skip-table, PDF and back objects are then
 * set to suit the section. Each instance carries one mode flag. The scene objects are found by
 * name in Awake, so they must be active then, because GameObject.Find ignores inactive objects.
 */
using UnityEngine;

public class SetHowTosMode : MonoBehaviour {

    private GameObject tutorial;
    private GameObject rules;
    private GameObject cardReferences;
    private GameObject buildingReferences;
    private GameObject backgroundStory;
    private GameObject skip_table;
    private GameObject back;
    private GameObject pdf;
    private GameObject skip;

    private SpriteRenderer forward;
    private SpriteRenderer backward;

    public bool isTutorial;
    public bool isCardReferences;
    public bool isBuildingReferences;
    public bool isRuleBook;
    public bool isBackgroundStory;

    // Use this for initialization
    void Awake()
    {
        tutorial = GameObject.Find("htTutLabel");
        rules = GameObject.Find("htRulesLabel");
        cardReferences = GameObject.Find("htCardRefLabel");
        buildingReferences = GameObject.Find("htBuildingRegLabels");
        backgroundStory = GameObject.Find("htBSLabel");

        forward = GameObject.Find("ht forward").GetComponent<SpriteRenderer>();
        backward = GameObject.Find("ht backward").GetComponent<SpriteRenderer>();

        skip_table = GameObject.Find("ht skip rules table");
        back = GameObject.Find("ht back");

        pdf = GameObject.Find("ht download pdf title");
        skip = GameObject.Find("ht skip rules title");
    }

    /// <summary>
    /// Flags are tested in a fixed order (tutorial, card references, building references, rule
    /// book, background story), and the first true one wins; with none set, nothing changes. Every
    /// branch hides the backward sprite and shows back, matching a start on the first page.
    /// </summary>
    void OnMouseUp()
    {
        if (isTutorial)
        {
            tutorial.SetActive(true);
            rules.SetActive(false);
            cardReferences.SetActive(false);
            buildingReferences.SetActive(false);
            backgroundStory.SetActive(false);

            // Only the arrows' SpriteRenderers are set here; their BoxCollider2D components keep
            // whatever state ScrollAnimation last gave them.
            forward.enabled = true;
            backward.enabled = false;

            skip_table.SetActive(true);
            back.SetActive(true);
            skip.SetActive(true);
            pdf.SetActive(false);
        }
        else if (isCardReferences)
        {
            tutorial.SetActive(false);
            rules.SetActive(false);
            cardReferences.SetActive(true);
            buildingReferences.SetActive(false);
            backgroundStory.SetActive(false);

            // Card references and the background story hide both arrow sprites, so neither arrow
            // shows for these sections.
            forward.enabled = false;
            backward.enabled = false;

            skip_table.SetActive(false);
            back.SetActive(true);
            skip.SetActive(false);
            pdf.SetActive(false);
        }
        else if (isBuildingReferences)
        {
            tutorial.SetActive(false);
            rules.SetActive(false);
            cardReferences.SetActive(false);
            buildingReferences.SetActive(true);
            backgroundStory.SetActive(false);

            forward.enabled = true;
            backward.enabled = false;

            skip_table.SetActive(false);
            back.SetActive(true);
            skip.SetActive(false);
            pdf.SetActive(false);
        }
        else if (isRuleBook)
        {
            tutorial.SetActive(false);
            rules.SetActive(true);
            cardReferences.SetActive(false);
            buildingReferences.SetActive(false);
            backgroundStory.SetActive(false);

            forward.enabled = true;
            backward.enabled = false;

            // The rule book shows the skip table and the PDF title but hides the skip title,
            // whereas the tutorial shows skip and the skip table without the PDF.
            skip_table.SetActive(true);
            back.SetActive(true);
            skip.SetActive(false);
            pdf.SetActive(true);
        }
        else if (isBackgroundStory)
        {
            tutorial.SetActive(false);
            rules.SetActive(false);
            cardReferences.SetActive(false);
            buildingReferences.SetActive(false);
            backgroundStory.SetActive(true);

            forward.enabled = false;
            backward.enabled = false;

            skip_table.SetActive(false);
            back.SetActive(true);
            skip.SetActive(false);
            pdf.SetActive(false);
        }
    }
}
