/*
 * Adds an end entity id and a speed to the view-effect parameters.
 */
namespace Tower
{
    public class CBulletEffectParam :CViewEffectParam
    {
        public int endEntityId;
        public int speed;
        public CBulletEffectParam() { }
    }
}
