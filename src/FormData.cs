/// <summary>
/// Plain data holder: a long online_time plus the game_id, chanal and uid strings.
/// </summary>
public class FormData
{
    public long online_time;
    public string game_id;
    public string chanal;
    public string uid;
}
