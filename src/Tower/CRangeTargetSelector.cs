/*
 * Selects entities inside a rectangle, circle or sector. SelectTarget reads the shape code and
 * hands off to one shape method. That method resolves a center from parame[1] (the attacker, the
 * target or the passed point) and writes the shape data into a shared StaticParam object. It then
 * has CEntityManager.VisitEntity call _OnSelect, which adds the matching entities to the inherited
 * m_resultList. Rectangle corners are kept in m_rect instead, so _SelectRect must fill them before
 * it starts the visit.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 选择器----范围
    /// </summary>
    class CRangeTargetSelector : CTargetSelector
    {
        /// <summary>
        /// Corners in clockwise order on the x-z plane: a is top-left (x-w, z+h), b is top-right, c
        /// is bottom-right and d is bottom-left. Only x and z are read when testing a point.
        /// </summary>
        class RectData
        {
            public Vector3 a;
            public Vector3 b;
            public Vector3 c;
            public Vector3 d;
        }

        /// <summary>
        /// Written by _SelectRect and read by _PosInRect during the same visit.
        /// </summary>
        RectData m_rect = new RectData();

        public CRangeTargetSelector()
        {
            m_rect.a = m_rect.b = m_rect.c = m_rect.d = Vector3.zero;
        }

        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            // The same list instance is cleared on every call, so a result returned earlier
            // changes on the next call.
            m_resultList.Clear();

            if (parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", parame);
                return m_resultList;
            }

            // Shape code: 1 is a rectangle, 2 a circle and 3 a sector. int.Parse throws on text
            // that is not a number.
            int type = int.Parse(parame[0]);
            switch (type)
            {
                case 1:
                    return _SelectRect(attacker, parame, target, fixPos);
                case 2:
                    return _SelectCircle(attacker, parame, target, fixPos);
                case 3:
                    return _SelectSector(attacker, parame, target, fixPos, fixDirection);
                default:
                    Debuger.Err("SelectTarget范围类型解析错误", type);
                    return m_resultList;
            }
        }

        private List<CEntity> _SelectSector(CAttacker attacker, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            Vector3 _curPos = Vector3.zero;
            Vector3 _direction = Vector3.zero;

            // Center code: 1 uses the attacker's position and facing. 2 uses the target's
            // position, with the direction pointing from the attacker toward the target. 3 uses
            // fixPos and fixDirection as given.
            int centration = int.Parse(parame[1]);
            switch (centration)
            {
                case 1 /*角色*/:
                    if (attacker == null)
                    {
                        Debuger.Err("SelectTarget attacker参数异常", attacker);
                        return m_resultList;
                    }
                    _curPos = attacker.GetPosition();
                    _direction = attacker.GetDirection();
                    break;
                case 2 /*目标*/:
                    if (target == null || attacker == null)
                    {
                        Debuger.Err("SelectTarget 中 target, attacker 参数异常", target, attacker);
                        return m_resultList;
                    }

                    _curPos = target.GetPosition();
                    // Normalized so the later angle test depends only on direction, not on the
                    // distance to the target.
                    _direction = (_curPos - attacker.GetPosition()).normalized;
                    break;
                case 3 /*传的点*/:
                    _curPos = fixPos;
                    _direction = fixDirection;
                    break;
                default:
                    Debuger.Err("SelectTarget parame第一个参数异常: ", parame[2]);
                    return m_resultList;
            }

            if (parame[2] == null || parame[3] == null)
            {
                Debuger.Err("SelectTarget 参数异常", parame[2], parame[3]);
                return m_resultList;
            }

            // Copying the shape code (3) into parame1 sends _OnSelect into its sector branch.
            StaticParam._SelectSectorParam.parame1 = int.Parse(parame[0]);
            StaticParam._SelectSectorParam.curPos.Set(_curPos.x, _curPos.y, _curPos.z);
            // The radius is given in hundredths ("250" gives 2.5 units). The angle is the full
            // opening in degrees ("90" means 45 degrees on each side).
            StaticParam._SelectSectorParam.parame3 = int.Parse(parame[2]) / 100.0f;
            StaticParam._SelectSectorParam.parame4 = int.Parse(parame[3]) * 1.0f;
            StaticParam._SelectSectorParam.direction.Set(_direction.x, _direction.y, _direction.z);
            // The static parameter object is shared, so it must be fully set before this call
            // hands it to _OnSelect.
            CEntityManager.GetInstance().VisitEntity(_OnSelect, StaticParam._SelectSectorParam);
            return m_resultList;
        }

        private bool _PosInRect(Vector3 pos)
        {
            // Each value is the 2D cross product (next corner − corner) × (pos − corner) on the
            // x-z plane. For a clockwise rectangle it is negative inside the rectangle and zero on
            // an edge. Example with center (0,0) and half sizes 1: the edge a(-1,1) to b(1,1)
            // gives −2 for pos (0,0).
            float fabab = (m_rect.a.z - m_rect.b.z) * pos.x + (m_rect.b.x - m_rect.a.x) * pos.z + m_rect.a.x * m_rect.b.z - m_rect.b.x * m_rect.a.z;
            float fabbc = (m_rect.b.z - m_rect.c.z) * pos.x + (m_rect.c.x - m_rect.b.x) * pos.z + m_rect.b.x * m_rect.c.z - m_rect.c.x * m_rect.b.z;
            float fabdc = (m_rect.c.z - m_rect.d.z) * pos.x + (m_rect.d.x - m_rect.c.x) * pos.z + m_rect.c.x * m_rect.d.z - m_rect.d.x * m_rect.c.z;
            float fabda = (m_rect.d.z - m_rect.a.z) * pos.x + (m_rect.a.x - m_rect.d.x) * pos.z + m_rect.d.x * m_rect.a.z - m_rect.a.x * m_rect.d.z;

            // All four values at or below zero means the point is inside or on the border, so
            // border points are selected.
            if (fabab <= 0 && fabbc <= 0 && fabdc <= 0 && fabda <= 0)
            {
                return true;
            }
            return false;
        }

        private bool _OnSelect(CEntity entity, IParam datas)
        {
            Vector3 _entityPos = entity.GetPosition();

            // Every parameter is first read as SelectRectParam to get the shape code. An object of
            // any other type is rejected, so the circle and sector branches run only when their
            // parameter objects are SelectRectParam instances.
            StaticParam.SelectRectParam _rectDatas = datas as StaticParam.SelectRectParam;
            if (_rectDatas == null)
                return false;
            int type = _rectDatas.parame1;
            switch (type)
            {
                case 1/*长方形*/:
                    {
                        // The rectangle test reads m_rect, not datas.
                        if (_PosInRect(_entityPos))
                        {
                            m_resultList.Add(entity);
                        }
                    }
                    break;
                case 2/*圆形*/:
                    {
                        StaticParam.SelectCircleParam _datas = datas as StaticParam.SelectCircleParam;
                        if (_datas == null)
                            return false;
                        Vector3 _curPos = _datas.curPos;
                        float _radius = _datas.parame3;
                        Vector3 dir = _entityPos - _curPos;
                        // The test uses full 3D distance including y, and it is strict, so an
                        // entity exactly at the radius is left out.
                        if (dir.magnitude < _radius)
                        {
                            m_resultList.Add(entity);
                        }
                    }
                    break;
                case 3/*扇形*/:
                    {
                        StaticParam.SelectSectorParam _sctDatas = datas as StaticParam.SelectSectorParam;
                        if (_sctDatas == null)
                            return false;
                        Vector3 _curPos = _sctDatas.curPos;
                        float _radius = _sctDatas.parame3;
                        float _angle = _sctDatas.parame4;
                        Vector3 _dirct = _sctDatas.direction;
                        // Squared distance avoids a square root. Vector3.Angle is unsigned from 0
                        // to 180, so comparing it with half the opening covers both sides of the
                        // direction. Both tests are 3D.
                        if ((_entityPos - _curPos).sqrMagnitude <= _radius * _radius && Vector3.Angle(_dirct, _entityPos - _curPos) <= _angle / 2)
                        {
                            m_resultList.Add(entity);
                        }
                    }
                    break;
            }
            // Returns false in every path; matches are recorded only through m_resultList.
            return false;
        }

        private List<CEntity> _SelectCircle(CAttacker attacker, List<string> parame, CEntity target, Vector3 fixPos)
        {
            Vector3 _curPos = Vector3.zero;

            // Uses the same center codes as the sector, but code 2 needs only the target because
            // no direction is computed.
            int centration = int.Parse(parame[1]);
            switch (centration)
            {
                case 1 /*角色*/:
                    if (attacker == null)
                    {
                        Debuger.Err("SelectTarget attacker参数异常", attacker);
                        return m_resultList;
                    }
                    _curPos = attacker.GetPosition();
                    break;
                case 2 /*目标*/:
                    if (target == null)
                    {
                        Debuger.Err("SelectTarget target参数异常", target);
                        return m_resultList;
                    }
                    _curPos = target.GetPosition();
                    break;
                case 3 /*传的点*/:
                    _curPos = fixPos;
                    break;
                default:
                    Debuger.Err("SelectTarget 参数异常", parame[2]);
                    return m_resultList;
            }

            if (parame[2] == null)
            {
                Debuger.Err("SelectTarget 参数异常", parame[2]);
                return m_resultList;
            }

            StaticParam._SelectCircleParam.parame1 = int.Parse(parame[0]);
            StaticParam._SelectCircleParam.curPos.Set(_curPos.x, _curPos.y, _curPos.z);
            // The radius is given in hundredths: "300" gives 3.0 units.
            StaticParam._SelectCircleParam.parame3 = int.Parse(parame[2]) / 100.0f;
            CEntityManager.GetInstance().VisitEntity(_OnSelect, StaticParam._SelectCircleParam);
            return m_resultList;
        }

        private List<CEntity> _SelectRect(CAttacker attacker, List<string> parame, CEntity target, Vector3 fixPos)
        {
            Vector3 _curPos = Vector3.zero;

            int centration = int.Parse(parame[1]);
            switch (centration)
            {
                case 1 /*角色*/:
                    if (attacker == null)
                    {
                        Debuger.Err("SelectTarget attacker参数异常", attacker);
                        return m_resultList;
                    }
                    _curPos = attacker.GetPosition();
                    break;
                case 2 /*目标*/:
                    if (target == null)
                    {
                        Debuger.Err("SelectTarget target参数异常", target);
                        return m_resultList;
                    }
                    _curPos = target.GetPosition();
                    break;
                case 3 /*传的点*/:
                    _curPos = fixPos;
                    break;
                default:
                    Debuger.Err("SelectTarget parame第一个参数异常", parame[1]);
                    return m_resultList;
            }

            if (parame[2] == null || parame[3] == null)
            {
                Debuger.Err("SelectTarget 参数异常", parame[2], parame[3]);
                return m_resultList;
            }

            // Width and height are full sizes in hundredths. Dividing by 200 gives the half
            // extents: "400" becomes 2, so the rectangle spans center.x ± 2. The rectangle stays
            // aligned to the world axes and ignores any facing.
            float _width = float.Parse(parame[2]);
            float _height = float.Parse(parame[3]);
            _width /= 200;
            _height /= 200;
            m_rect.a.y = m_rect.b.y = m_rect.c.y = m_rect.d.y = 0;
            m_rect.a.x = _curPos.x - _width; m_rect.a.z = _curPos.z + _height;
            m_rect.b.x = _curPos.x + _width; m_rect.b.z = _curPos.z + _height;
            m_rect.c.x = _curPos.x + _width; m_rect.c.z = _curPos.z - _height;
            m_rect.d.x = _curPos.x - _width; m_rect.d.z = _curPos.z - _height;

            // Only the shape code travels in the parameter object; the geometry was already
            // written to m_rect above.
            StaticParam._SelectRectParam.parame1 = int.Parse(parame[0]);
            CEntityManager.GetInstance().VisitEntity(_OnSelect, StaticParam._SelectRectParam);

            return m_resultList;
        }
    }
}
