/*
 * Shows a random news event and applies its effect to the current player. Start builds a fixed
 * table of nine events, each holding text, a funds change, a gas change and a type code, and
 * caches the alert UI. OpenNewsAlert picks one event, shows its text and pauses time. The OK
 * button then calls ApplyNews, which scales the funds change by the round tax and passes all three
 * values to GameControl.NewsPlayer, before CloseNewsAlert resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsControl : MonoBehaviour {
    private static GameObject newsAlert;
    private static GameObject newsAlertText;
    private static News[] news;      //Array de possiveis variaçoes de noticia
    private static News newsPicked;  //Variável que vai armazenar a noticia escolhida ao azar

    // Start is called before the first frame update
    void Start() {
        // Every slot must be filled, because PickRandomNews can draw any index below news.Length.
        news = new News[9];
        //noticia, ganho de saldo, ganho de combustivel, tipoDeNoticia
        news[0] = new News("Descobriu um asteróide feito de um metal raro. Ganhe ¢100 mais ajuste da taxa!", 100, 0, 1);
        news[1] = new News("Piratas espaciais interceptaram sua nave. Perca ¢200 mais ajuste da taxa!", -200, 0, 1);
        news[2] = new News("Seu tanque furou. Vá para o posto imediatamente!", 0, 0, 2);
        news[3] = new News("Vale-tanque! Utilize para não ficar preso no posto.", 0, 0, 3);
        news[4] = new News("Ganhou uma aposta contra os outros jogadores. Ganhe ¢50 mais ajuste da taxa de cada um!", 150, 0, 4);
        news[5] = new News("Sua viagem demorou mais do que o planejado. Perca 2 de combustível!", 0, -2, 5);
        news[6] = new News("Você encontrou um atalho mais curto. Ganhe 2 de combustível!", 0, 2, 5);
        news[7] = new News("Você foi pego por um cinturão de asteroides!", 0, 0, 6);
        news[8] = new News("Mudança no mercado planetário! Taxa de mora alterada!", 0, 0, 7);

        newsAlert = GetChildWithName(GameObject.Find("Canvas"), "NewsAlert");
        newsAlertText = GetChildWithName(newsAlert, "NewsAlertText");
    }

    public static void OpenNewsAlert() {
        PickRandomNews();
        newsAlert.SetActive(true);
        Time.timeScale = 0;
    }

    public static void CloseNewsAlert() {
        newsAlert.SetActive(false);
        Time.timeScale = 1;
    }

    private static void PickRandomNews() {
        // The int overload of Random.Range excludes its max, so it covers every array entry.
        newsPicked = news[Random.Range(0, news.Length)];
        newsAlertText.GetComponent<Text>().text = newsPicked.getNews();
    }

    public static void ApplyNews() {
        // Relies on OpenNewsAlert having run first, since newsPicked is null until an event is
        // picked. Only the funds change is tax-scaled; the gas change passes through unchanged.
        GameControl.NewsPlayer(RoundTaxControl.ApplyRoundTaxPercentage(newsPicked.getBonusFunds()), newsPicked.getBonusGasUnits(), newsPicked.getNewsType());
    }

    private static GameObject GetChildWithName(GameObject obj, string name) {
        Transform trans = obj.transform.Find(name);
        if (trans != null) {
            return trans.gameObject;
        } else {
            return null;
        }
    }

    /// <summary>
    /// Holds one event; its fields are set only in the constructor.
    /// </summary>
    private class News {
        private string news;
        private double bonusFunds;
        private int bonusGasUnits;
        private int newsType;
        public News(string news, double bonusFunds, int bonusGasUnits, int newsType) {
            this.news = news;
            this.bonusFunds = bonusFunds;
            this.bonusGasUnits = bonusGasUnits;
            this.newsType = newsType;
        }

        public string getNews() {
            return news;
        }

        public double getBonusFunds() {
            return bonusFunds;
        }

        public int getBonusGasUnits() {
            return bonusGasUnits;
        }

        public int getNewsType() {
            return newsType;
        }
    }
}
