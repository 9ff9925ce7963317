/*
 * Picks one of sixty fixed loading-screen messages at random when its Start runs and stores it in
 * the static selectText, which LoadingMgr's Start copies into its label. The two scripts share
 * only that static string, so the message shown depends on LoadText having run before LoadingMgr
 * reads it. Unity does not order Start calls across components unless an execution order is set,
 * so otherwise a value left from an earlier draw, or null, would be shown. Each instance's Start
 * overwrites the shared choice.
 */
using UnityEngine;

public class LoadingText : MonoBehaviour
{

    /// <summary>
    /// Last number drawn, from 1 to 60. Because it is static, every instance shares it, and it
    /// keeps its value until LoadText runs again.
    /// </summary>
    public static int loadIndex;
    /// <summary>
    /// Message picked by LoadText, null until LoadText first runs. LoadingMgr copies it once in its
    /// own Start, so a later change here does not reach a label that has already been set.
    /// </summary>
    public static string selectText;


   /// <summary>
   /// The message is drawn as soon as this component starts, so any reader that runs before this
   /// point sees the previous value.
   /// </summary>
   void Start()
    {
        LoadText();

    }
    /// <summary>
    /// Nothing happens per frame, because the message is chosen once per Start and never refreshed.
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// Every branch only assigns selectText and breaks, so the cost is one random draw and one
    /// string reference copy.
    /// </summary>
    void LoadText()
    {
        // Random.Range with int arguments excludes the upper bound, so this yields 1 to 60
        // inclusive. A draw of 60 selects the last case, and 61 never occurs.
        loadIndex = Random.Range(1, 61);

        // There is one case for each value from 1 to 60, so with the range above every draw
        // assigns selectText, and no default branch is needed.
        switch (loadIndex)
        {
            // Each message has an equal 1 in 60 chance per draw, and the same message can come up
            // on consecutive loads because the previous index is not excluded.
            case 1:
                // The escaped \n sequences break lines on the label, and the blank line made by
                // two of them separates the message from its attribution line.
                selectText = "삶은 언제나 예측불허 \n 그리하여 생은 그 의미를 얻는다. \n \n - 아르미안의 네딸들";
                break;
            case 2:
                selectText = "포기하면 그 순간이 바로 시합종료다. \n - 슬램덩크";
                break;
            case 3:
                selectText = "하지만 생각대로 되지 않는 다는 건 \n 정말 멋지네요 \n 생각지도 못했던 일이 일어나는 걸요 \n \n - 빨강머리 앤";
                break;
            case 4:
                selectText = "내 기분은 내가 정해 \n 오늘 나는 행복으로 할래. \n \n -이상한 나라의 앨리스";
                break;
            case 5:
                selectText = "매일매일 좋을 순 없어 \n 그런데 잘 찾아보면 \n 매일매일 좋은 일은 있다구  \n \n -곰돌이 푸";
                break;
            case 6:
                selectText = "다른 사람들이 하는말에 \n 너무 좌절할 필요는 없단다 \n 네가 극복하고 해내면 되는거야 \n \n -심슨가족";
                break;
            case 7:
                selectText = "오늘은 웃어봐 \n 기분이 어떤가는 중요한 게 아니란다 \n 중요한 건 밖으로 보이는 모습이야 \n \n -심슨가족";
                break;
            case 8:
                selectText = "힘내, \n 인생은 한 순간에 바뀌기도 하는거니까 \n \n -신데렐라";
                break;
            case 9:
                selectText = "만약 평생동안 듣고 싶은 노래가 있다면, \n 넌 그런 노래일 거야. \n \n -유 콜 잇 러브";
                break;
            case 10:
                selectText = "이 길과 똑같은 길을 본 적은 한 번도 없어.\n 세상의 길은 모두 다르니까... \n \n - 아이다호";
                break;

            case 11:
                selectText = "다른 누군가를 위한 작은 배려와 생각들이 \n 모든 것을 달라지게 만들거야 \n \n -곰돌이 푸";
                break;
            case 12:
                selectText = "노력했다고 항상 성공할 순 없지만 \n 성공한 사람은 \n 모두 노력했단 걸 알아둬 \n \n -곰돌이 푸";
                break;
            case 13:
                selectText = "신경 쓰이면 전화하면 되잖아요? \n 이상한 고집피우면 소중한걸 잃어요 \n \n -짱구는 못말려";
                break;
            case 14:
                selectText = "사랑받고 싶다면 사랑하라.그리고 \n 사랑스럽게 행동하라.\n \n -벤자민 프랭클린";
                break;
            case 15:
                selectText = "고양이가 있는 집에는 \n 특별한 장식물이 필요 없다. \n \n -웨슬리 베이츠";
                break;
            case 16:
                selectText = "고양이 한마리를 기르면 \n 또 한마리를 기르게 된다.  \n  \n -어니스트 헤밍웨이";
                break;
            case 17:
                selectText = "이 세상에서 미학적으로 완벽한 것을 \n 두 가지만 꼽으라면 \n 시계와 고양이이다. \n \n -에밀 오귀스트 샤르티에";
                break;
            case 18:
                selectText = "고양이는 신이 빚어낸 최고의 걸작품이다 \n \n -레오나르도 다빈치";
                break;
            case 19:
                selectText = "고양이와 함께하는 시간은 \n 절대 낭비되는 시간이 아니다 \n \n -콜렛";
                break;
            case 20:
                selectText = "고양이는 세상의 모든 것이 \n 인간을 섬겨야 한다는 정설을 깨뜨리러 세상에 왔다. \n \n - 폴 그레이";
                break;

            case 21:
                selectText = "고양이는 꼭 사진 찍기 불가능 할 때에만 \n 가장 기묘하고, 흥미롭고, 아름다운 포즈를 취한다.\n \n - J.R. 코울슨";
                break;
            case 22:
                selectText = "아무리 긴 시간이라도 좋은 고양이에 대한 \n 기억을 지울 수는 없다. \n 또한, 아무리 긴 테이프라도 \n 당신의 집에 있는 고양이 털을 \n 완전히 제거할 수 없다. \n \n- 리오 드워켄";
                break;
            case 23:
                selectText = "고양이를 목욕시키는데 필요한 구성요소는  \n 짐승 같은 힘, 인내력, 결단력, 그리고 고양이이다.  \n 주로 마지막 요소를 손에 넣기가 제일 힘들다. \n  \n - 스테판 베이커";
                break;
            case 24:
                selectText = "만약 고양이가 나무에서 떨어지면 \n 집안에 들어가서 웃으라 \n \n -패트리샤 히치콕";
                break;

            case 25:
                selectText = "인생에 고양이를 더하면 그 합은 무한대가 된다 \n \n -라이너 마리아 릴케";
                break;
            case 26:
                selectText = "인생의 고통에서 벗어나는 방법은 두가지가 있다.?\n 바로 음악과 고양이다 \n \n -알버트 슈바이처";
                break;
            case 27:
                selectText = "세상 어디에 있어도 슬픈 사람은 슬프고 \n 외로운 사람은 외로워요 \n \n -카모메 식당";
                break;
            case 28:
                selectText = "좋은 말을 해주지 않을 거면 \n 차라리 아무 말도 하지마 \n \n -밤비";
                break;
            case 29:
                selectText = "봄은 가고 있지만, \n 네가 있는 곳이 나에겐 언제나 봄인걸 \n \n -곰돌이 푸";
                break;

            case 30:
                selectText = "네가 오후 4시에 온다면 \n 난 3시부터 행복해지기 시작할꺼야 \n \n -어린왕자";
                break;
            case 31:
                selectText = "내 문제점은 그거야 \n 스스로 자신에게 좋은 충고를 해주지만 \n 거의 따르지 않는다는 것 \n \n -이상한 나라의 앨리스";
                break;
            case 32:
                selectText = "와,일하러 가지 않으니까,\n 세상에 아름다운 것이 너무 많아 \n \n -심슨가족";
                break;
            case 33:
                selectText = "스치면 인연,스며들면 사랑 \n \n -잠자는 숲속의 미녀";
                break;
            case 34:
                selectText = "누군가가 꿈 속에 나타난다는 건,\n 상대방의 '보고싶다'는 마음이 몸을 빠져나와,\n 꿈 속에까지 날아오기 때문이래 \n \n -허니와 클로버";
                break;
            case 35:
                selectText = "쉬운 일도 신중히 하고 \n 곤란한 일도 겁내지 말고 \n 해보아야 한다 \n \n -채근담";
                break;
            case 36:
                selectText = "사랑은 마주보는 것이 아니라 \n 함께 같은 방향을 보는 것이다 \n \n -생텍쥐베리";
                break;
            case 37:
                selectText = "가기로 했으면 계속 가야해 \n 두 발로 딱 버티고 서서 살아가는 거야 \n \n -그래비티";
                break;
            case 38:
                selectText = "오늘이 제일 중요하고 \n 제일 소중한 날이에요 \n 내일 보다 더.\n \n -요조";
                break;
            case 39:
                // Some messages, like this one, end without an attribution line, so they have no
                // trailing blank-line pair.
                selectText = "누구나 외롭다 \n 누구나 힘들다 \n 다들 아닌 척 살아갈 뿐이다";
                break;

            case 40:
                selectText = "왜 다들 그렇게 \n 잊어버리고 싶어 하는 걸까? \n 난 잊어버리기 보다 기억해 내고 싶어 \n \n -보노보노";
                break;
            case 41:
                selectText = "머피의 법칙이란 \n 나쁜 일이 생긴다는 뜻이 아냐, \n 일어날 일은 일어난다는 의미지 \n \n -인터스텔라";
                break;
            case 42:
                selectText = "절대 뒤돌아 보지마.\n 만약 신데렐라가 유리구두를 \n 주우러 돌아갔다면, \n 그녀는 절대 공주가 되지 못했을거야";
                break;
            case 43:
                selectText = "누군가 할일이면 내가하고 \n 언젠가 할일이면 지금하고 \n 어차피 할일이면 최선을 다하자.\n \n -서른엔 행복해지기로 했다";
                break;
            case 44:
                selectText = "수고했어 오늘도.\n 아무도 너의 슬픔에 관심없대도 \n 난 늘 응원해 \n 수고했어 오늘도. \n \n -옥상달빛,수고했어 오늘도";
                break;
            case 45:
                // Short messages such as this one span just two label lines, while others reach
                // six, so the label has to fit the longest entry.
                selectText = "못생기게 도착하느니 \n 늦는게 나아";
                break;
            case 46:
                selectText = "얘들아, 너희들은 최선을 다했지만 실패했지.\n 여기서 얻을 수 있는 교훈은,\n 아예 시도를 하지 말라는 거야.\n \n -심슨가족";
                break;
            case 47:
                selectText = "금방은 결정 못하지 \n 앞일이 어떻게 될지 알아야 말이지.\n 끝없는 인생인걸.\n \n -시간을 달리는 소녀";
                break;
            case 48:
                selectText = "나'라서 좋아. \n 나도 나쁘지 않다는 느낌. \n  \n -마스다 미리";
                break;
            case 49:
                // Cases 49 and 50 differ by a single word, so they count as separate entries, and
                // this near-duplicate text comes up with twice the odds of any other message.
                selectText = "야!ㅋㅋㅋㅋㅋㅋ \n ㅋㅋ왜 그렇게 웃냐고??ㅋㅋ \n ㅋㅋㅋ 내 얼굴 봄 ㅋㅋㅋ";
                break;
            case 50:
                selectText = "야!ㅋㅋㅋㅋㅋㅋ \n ㅋㅋ왜 그렇게 웃냐고??ㅋㅋ \n ㅋㅋㅋ 네 얼굴 봄 ㅋㅋㅋ";
                break;

            case 51:
                selectText = "어떤 일도 영원히 지속되진 않아. \n 좋은 일도 언젠가 끝나 \n \n -피너츠,라이너스";
                break;
            case 52:
                selectText = "인생은 이런저런 점에서 야구랑 닮았네.\n 우리들은 모두 플레이 해야할 \n 포지션을 가지고 있어..\n 잔뜩 얻어 맞고, 잔뜩 에러도 내지.\n \n -피너츠,찰리 브라운";
                break;
            case 53:
                selectText = "자신의 감정을 말로 표현하는데 \n 서투른 사람도 있는 법이야 \n \n -피너츠,루시";
                break;
            case 54:
                selectText = "내가 싫어하는 일을 하다가 실패하느니 \n 차라리 내가 좋아하는 일을 하다가 \n 실패하는 것이 낫다. \n \n -조지번즈";
                break;
            case 55:
                selectText = "행복은 포근한 강아지다 \n \n -찰스 슐츠";
                break;
            case 56:
                selectText = "그 애는 나를 짜증나게 할 뿐인데 \n 나는 왜 그 애 생각만 하는거지? \n \n -피너츠,라이너스";
                break;
            case 57:
                selectText = "어제를 통해 배우고,\n 오늘을 살고, \n 내일을 기대한다.\n \n -피너츠,스누피";
                break;
            case 58:
                selectText = "그런 짓은 하지 말아야 했는데 \n 난 그 사실을 몰랐어 \n \n -스펀지밥";
                break;
            case 59:
                selectText = "화가 날 때는 100까지 세라. \n 최악일 때는 욕설을 퍼부어라. \n \n -마크 트웨인";
                break;
            case 60:
                selectText = "살면서 말야, 내가 왜 웃어줘야해? \n 얼굴을 걷어차주는게 \n 더 적절한 사람들한테 말이야.\n \n -피너츠";
                // To add a message, add a case and raise the upper bound passed to Random.Range by
                // one. Otherwise the new case is never chosen.
                break;
        }
    }

}
