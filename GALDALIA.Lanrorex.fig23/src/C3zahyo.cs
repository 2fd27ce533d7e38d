/*
 * A mutable three-component double point or vector with geometry helpers that work within a
 * tolerance Eps. Equality, axis tests, bound checks and zero-length guards all compare differences
 * against Eps. Helpers that call Vect normalise a local copy and use its 0 return to spot
 * near-zero vectors; they then return a copy of this point, 0, or another fallback. Many helpers
 * build the direction from this point to an argument and combine Vnai (dot) and Vgai (cross), or
 * pass points to C3face and C3line. Members such as Vect, Rotate*, Add* and Change change the
 * struct in place, so calling them on a copy leaves the original untouched.
 */
using System;
namespace GALDALIA.Lanrorex.fig23{
    public struct C3zahyo{
	/// <summary>
	/// Tolerance for equality, degeneracy and sign tests; a difference strictly smaller than this
	/// counts as zero.
	/// </summary>
	private const double Eps=0.0001;
	public double x;
	public double y;
	public double z;
	/// <summary>
	/// Places the point on the z = 0 plane.
	/// </summary>
	public C3zahyo(double x, double y){
	    this.x =x ;
	    this.y = y;
	    z = 0.0;
	}
	public C3zahyo(double x,double y,double z){
	    this.x = x;
	    this.y = y;
	    this.z =  z;
	}
	/// <summary>
	/// Lifts a 2D point onto the z = 0 plane using its Xp and Yp.
	/// </summary>
	public C3zahyo(C2zahyo p){
	    x = p.Xp;
	    y = p.Yp;
	    z = 0.0;
	}
	public C3zahyo(C3zahyo p){
	    x = p.x;
	    y = p.y;
	    z = p.z;
	}
	public double Xp {
	    get {
		return x;
	    }
	    set {
		x = value;
	    }
		
	    
	}
	public static C3zahyo operator+(C3zahyo p1,C3zahyo p2){
	    return new C3zahyo(p1.x + p2.x,p1.y + p2.y,p1.z + p2.z);
	}
	public double Yp {
	    get {
		return y;
	    }
	    set {
		y = value;
	    }
		
	    
	}
	public static C3zahyo operator-(C3zahyo p1,C3zahyo p2){
	    return new C3zahyo(p1.x - p2.x ,p1.y - p2.y ,p1.z -p2.z);
	}
	public double Zp {
	    get {
		return z; 
	    }
	    set {
		z = value;
	    }
	}   
	public static C3zahyo operator *(C3zahyo p1,double v){
	    return new C3zahyo(p1.x * v,p1.y * v,p1.z * v);
	}
	public static C3zahyo operator*(double v,C3zahyo p1){
	    return new C3zahyo(p1.x * v,p1.y * v,p1.z * v);
	}
	/// <summary>
	/// When the divisor's magnitude is Eps or less, no division happens and an unchanged copy of p1
	/// comes back; for example (2,4,6)/0.00005 gives (2,4,6).
	/// </summary>
	public static C3zahyo operator/(C3zahyo p1,double d){
	    if(Math.Abs(d)>Eps){
		return new C3zahyo(p1.x / d,p1.y / d,p1.z / d);
	    }else{
		return new C3zahyo(p1);
	    }
	}
	/// <summary>
	/// Componentwise tolerance test, so points 0.00005 apart on every axis compare equal; chained
	/// near-equal points need not be equal end to end.
	/// </summary>
	public static bool operator==(C3zahyo p1,C3zahyo p2){
	    if( Math.Abs(p1.x - p2.x) < Eps && Math.Abs(p1.y - p2.y) < Eps && Math.Abs(p1.z-p2.z) < Eps){
		return true;
	    }else{
		return false;
	    }
	}
	public static bool operator != (C3zahyo p1,C3zahyo p2){
	    if( Math.Abs(p1.x - p2.x) > Eps || Math.Abs(p1.y - p2.y) > Eps || Math.Abs(p1.z-p2.z) > Eps){
		return true;
	    }else{
		return false;
	    }
	}
	public override bool Equals(object o){
	    if( Math.Abs(((C3zahyo)o).x - x) < Eps && Math.Abs(((C3zahyo)o).y - y) < Eps && Math.Abs(((C3zahyo)o).z-z) < Eps){
		return true;
	    }else{
		return false;
	    }
	}
	public override int GetHashCode(){
	    return (x.GetHashCode() + y.GetHashCode() + z.GetHashCode());
	}
	/// <summary>
	/// True when y and z are both within Eps of zero, so the vector lies along the x axis; the zero
	/// vector also passes. Math.Sqrt(y*y) is simply |y|.
	/// </summary>
	public bool IsXvec(){
	    return ( (Math.Sqrt(y*y)<Eps) && (Math.Sqrt(z*z)<Eps) ? true : false );
	}
	/// <summary>
	/// Overload that tests the difference from p, true when this point and p differ only in x, so
	/// the segment between them runs parallel to x.
	/// </summary>
	public bool IsXvec(C3zahyo p){
	    return ( (Math.Sqrt( (y-p.y) * (y-p.y) ) <Eps) && (Math.Sqrt((z-p.z)*(z-p.z))<Eps) ? true : false );
	}
	public bool IsYvec(){
	    return ( (Math.Sqrt(x*x)<Eps) && (Math.Sqrt(z*z)<Eps) ? true : false );
	}
	public bool IsYvec(C3zahyo p){
	    return ( (Math.Sqrt( (x-p.x)*(x-p.x) ) <Eps) && (Math.Sqrt((z-p.z)*(z-p.z))<Eps) ? true : false );
	}
	/// <summary>
	/// Same pattern for the z axis: x and y must both be within Eps of zero. Many helpers below use
	/// this to reject purely vertical directions.
	/// </summary>
	public bool IsZvec(){
	    return ( (Math.Sqrt(y*y)<Eps) && (Math.Sqrt(x*x)<Eps) ? true : false );
	}
	
	public bool IsZvec(C3zahyo p){
	    return ( (Math.Sqrt( (y-p.y) * (y-p.y) ) <Eps) && (Math.Sqrt((x-p.x)*(x-p.x))<Eps) ? true : false );
	}
	public void AddX(double dX){
	    x+=dX;
	}
	public void  AddY(double dY){
	    y += dY;
	}
	public void AddZ(double dZ){
	    z += dZ;
	}
	public void SubX(double dX){
	    x-=dX;
	}
	public void SubY(double dY){
	    y -= dY;
	}
	public void SubZ(double dZ){
	    z -= dZ;
	}
	/// <summary>
	/// Overwrites all three components in place.
	/// </summary>
	public void Change(C3zahyo p){
	    x = p.x;
	    y = p.y;
	    z = p.z;
	}
	public void Change(double xp,double yp,double zp){
	    x = xp;
	    y = yp;
	    z = zp;
	}	
	/// <summary>
	/// Projections that drop one axis and keep the other two in order.
	/// </summary>
	public C2zahyo OutXY(){
	    return new C2zahyo(x,y);
	}
	public C2zahyo OutXZ(){
	    return new C2zahyo(x,z);
	}
	public C2zahyo OutYZ(){
	    return new C2zahyo(y,z);
	}

    	/// <summary>
    	/// Compares p with this point as an upper bound. The result is 0 when p lies within Eps on
    	/// every axis. Otherwise add 1 if p.x is greater by more than Eps, 2 if p.y is, 4 if p.z is.
    	/// For example, p greater in x and z gives 5. The result is 8 when p is off by more than
    	/// Eps but greater by more than Eps on no axis.
    	/// </summary>
    	public int ChkXYZ(C3zahyo p){
	    double dX,dY,dZ;
	    dX = p.x - x;
	    dY = p.y - y;
	    dZ = p.z - z;
	    // The zero code needs every difference strictly inside (-Eps, Eps).
	    if( dX > -Eps && dX < Eps && dY > -Eps && dY < Eps && dZ > -Eps && dZ < Eps) return 0;
	    else{
		int nRet=0;
		if(dX > Eps) nRet++;
		if(dY > Eps) nRet+=2;
		if(dZ > Eps) nRet+=4;
		// Example: this=(0,0,0), p=(-1,0,0) is not within Eps, and no axis is greater, so the
		// result is 8 rather than 0.
		if(nRet == 0) nRet = 8;
		return nRet;
	    }
	}
	/// <summary>
	/// Mirror of ChkXYZ for a lower bound. The bits mark axes where p is smaller than this point
	/// by more than Eps.
	/// </summary>
	public int ChkXYZmin(C3zahyo p){
	    double dX,dY,dZ;
	    dX = p.x - x;
	    dY = p.y - y;
	    dZ = p.z - z;
	    if( dX > -Eps && dX < Eps && dY > -Eps && dY < Eps && dZ > -Eps && dZ < Eps) return 0;
	    else{
		int nRet=0;
		if(dX < -Eps) nRet++;
		if(dY < -Eps) nRet+=2;
		if(dZ < -Eps) nRet+=4;
		if(nRet == 0) nRet = 8;
		return nRet;
	    }
	}
	/// <summary>
	/// Two-axis form. The bits are 1 and 2, and 4 stands for "different but greater by more than
	/// Eps on neither axis".
	/// </summary>
	public int ChkXY(C3zahyo p){
	    double dX,dY;
	    dX = p.x - x;
	    dY = p.y - y;
	    if( dX > -Eps && dX < Eps && dY > -Eps && dY < Eps ) return 0;
	    else{
		int nRet=0;
		if(dX > Eps) nRet++;
		if(dY > Eps) nRet+=2;
		if(nRet == 0) nRet = 4;
		return nRet;
	    }
	}
	/// <summary>
	/// Lower-bound form of ChkXY: bit 1 for x and bit 2 for y mark where p is smaller by more than
	/// Eps; 4 means different but smaller on neither.
	/// </summary>
	public int ChkXYmin(C3zahyo p){
	    double dX,dY;
	    dX = p.x - x;
	    dY = p.y - y;
	    if( dX > -Eps && dX < Eps && dY > -Eps && dY < Eps ) return 0;
	    else{
		int nRet=0;
		if(dX < -Eps) nRet++;
		if(dY < -Eps) nRet+=2;
		if(nRet == 0) nRet = 4;
		return nRet;
	    }
	}
	/// <summary>
	/// In this pair x is bit 1 and z is bit 2; ChkYZ and ChkYZmin use y as bit 1 and z as bit 2.
	/// </summary>
	public int ChkXZ(C3zahyo p){
	    double dX,dZ;
	    dX = p.x - x;
	    dZ = p.z - z;
	    if( dX > -Eps && dX < Eps && dZ > -Eps && dZ < Eps) return 0;
	    else{
		int nRet=0;
		if(dX > Eps) nRet++;
		if(dZ > Eps) nRet+=2;
		if(nRet == 0) nRet = 4;
		return nRet;
	    }
	}
	public int ChkXZmin(C3zahyo p){
	    double dX,dZ;
	    dX = p.x - x;
	    dZ = p.z - z;
	    if( dX > -Eps && dX < Eps && dZ > -Eps && dZ < Eps) return 0;
	    else{
		int nRet=0;
		if(dX < -Eps) nRet++;
		if(dZ < -Eps) nRet+=2;
		if(nRet == 0) nRet = 4;
		return nRet;
	    }
	}
	public int ChkYZ(C3zahyo p){
	    double dY,dZ;
	    dY = p.y - y;
	    dZ = p.z - z;
	    if( dY > -Eps && dY < Eps && dZ > -Eps && dZ < Eps) return 0;
	    else{
		int nRet=0;
		if(dY > Eps) nRet++;
		if(dZ > Eps) nRet+=2;
		if(nRet == 0) nRet = 4;
		return nRet;
	    }
	}
	public int ChkYZmin(C3zahyo p){
	    double dY,dZ;
	    dY = p.y - y;
	    dZ = p.z - z;
	    if( dY > -Eps && dY < Eps && dZ > -Eps && dZ < Eps) return 0;
	    else{
		int nRet=0;
		if(dY < -Eps) nRet++;
		if(dZ < -Eps) nRet+=2;
		if(nRet == 0) nRet = 4;
		return nRet;
	    }
	}
	/// <summary>
	/// Returns 0 when this point lies inside the box from min to max with Eps slack, and -1
	/// otherwise. min reports the axes where this point is below it, and max the axes where it is
	/// above. Codes 1 to 7 mean at least one axis is out, while 0 and 8 both count as inside.
	/// Example: min=(0,0,0), max=(10,10,10), this=(11,5,5): ChkXYZmin gives 8 and ChkXYZ gives 1,
	/// so the result is -1.
	/// </summary>
	public int RangeXYZ( C3zahyo min ,C3zahyo max){
	    C3zahyo  p;
	    int nRet;
	    p = new C3zahyo(x,y,z);
	    nRet = min.ChkXYZmin(p);
	    if( nRet >= 1 && nRet < 8) return -1;
	    nRet = max.ChkXYZ(p);
	    if( nRet >= 1 && nRet < 8) return -1;
	    return 0;
	}
	/// <summary>
	/// Two-axis form that ignores z; codes 1 to 3 mean out, and 4 counts as inside. RangeXZ and
	/// RangeYZ follow the same scheme.
	/// </summary>
	public int RangeXY( C3zahyo min ,C3zahyo max){
	    C3zahyo  p;
	    int nRet;
	    p = new C3zahyo(x,y,z);
	    nRet = min.ChkXYmin(p);
	    if( nRet >= 1 && nRet < 4) return -1;
	    nRet = max.ChkXY(p);
	    if( nRet >= 1 && nRet < 4) return -1;
	    return 0;
	}
	public int RangeXZ( C3zahyo min ,C3zahyo max){
	    C3zahyo  p;
	    int nRet;
	    p = new C3zahyo(x,y,z);
	    nRet = min.ChkXZmin(p);
	    if( nRet >= 1 && nRet < 4) return -1;
	    nRet = max.ChkXZ(p);
	    if( nRet >= 1 && nRet < 4) return -1;
	    return 0;
	}
	public int RangeYZ( C3zahyo min ,C3zahyo max){
	    C3zahyo  p;
	    int nRet;
	    p = new C3zahyo(x,y,z);
	    nRet = min.ChkYZmin(p);
	    if( nRet >= 1 && nRet < 4) return -1;
	    nRet = max.ChkYZ(p);
	    if( nRet >= 1 && nRet < 4) return -1;
	    return 0;
	}
	/// <summary>
	/// Angle in the XY plane of the direction from p to this point, kept in [0, 2π). When dx is
	/// within Eps, the result is π/2 if dy ≥ -Eps (coincident points included), else 3π/2.
	/// Otherwise atan(dy/dx) is adjusted by quadrant. Example: this=(-1,-1), p at the origin gives
	/// π/4 + π = 5π/4; this=(1,-1) gives -π/4 + 2π = 7π/4.
	/// </summary>
	public double FtanZ(C3zahyo p){
	    double dRad=0.0;
	    double dX,dY;
	    dX = x - p.x;
	    dY = y - p.y;
	    if( Math.Abs(dX) <= Eps){
		if(dY >= -Eps){
		    dRad = Math.PI/2.0;
		}else{
		    dRad = 1.5 * Math.PI;
		}
	    }else{
		dRad = Math.Atan(dY/dX);
		// |dX| already exceeds Eps here, so this branch means dX < -Eps: the left half-plane,
		// which needs π added.
		if( dX < Eps){
		    dRad += Math.PI;
		}else if( Math.Abs(dRad) <= Eps ){
		    dRad = 0.0;
		}else if(dRad < -Eps){
		    dRad += Math.PI * 2.0 ;
		}
		
	    }
	    return dRad;
	}
	/// <summary>
	/// Same scheme in the XZ plane, measured from +x toward +z.
	/// </summary>
	public double FtanY(C3zahyo p){
	    double dRad=0.0;
	    double dX,dZ;
	    dX = x - p.x;
	    dZ = z - p.z;
	    if( Math.Abs(dX) <= Eps){
		if(dZ >= -Eps){
		    dRad = Math.PI/2.0;
		}else{
		    dRad = 1.5 * Math.PI;
		}
	    }else{
		dRad = Math.Atan(dZ/dX);
		if( dX < Eps){
		    dRad += Math.PI;
		}else if( Math.Abs(dRad) <= Eps ){
		    dRad = 0.0;
		}else if(dRad < -Eps){
		    dRad += Math.PI * 2.0 ;
		}
		
	    }
	    return dRad;
	}
	/// <summary>
	/// Same scheme in the YZ plane, measured from +y toward +z.
	/// </summary>
	public double FtanX(C3zahyo p){
	    double dRad=0.0;
	    double dY,dZ;
	    dY = y - p.y;
	    dZ = z - p.z;
	    if( Math.Abs(dY) <= Eps){
		if(dZ >= -Eps){
		    dRad = Math.PI/2.0;
		}else{
		    dRad = 1.5 * Math.PI;
		}
	    }else{
		dRad = Math.Atan(dZ/dY);
		if( dY < Eps){
		    dRad += Math.PI;
		}else if( Math.Abs(dRad) <= Eps ){
		    dRad = 0.0;
		}else if(dRad < -Eps){
		    dRad += Math.PI * 2.0 ;
		}
		
	    }
	    return dRad;
	}	
	/// <summary>
	/// Scales the vector to unit length in place and returns 1. When the length is Eps or less, it
	/// leaves the vector unchanged and returns 0; callers use that 0 as their degeneracy test.
	/// </summary>
	public int Vect(){
	    double leng = Leng();
	    if( leng > Eps){
		x /= leng;
		y /= leng;
		z /= leng;
		return 1;
	    }else{
		return 0;
	    }
	}
	    
	public double Squ(){
	    return x*x + y*y + z*z;
	}
	/// <summary>
	/// Cross product this × p; for example (1,0,0)×(0,1,0) gives (0,0,1).
	/// </summary>
	public C3zahyo Vgai(C3zahyo p){
	    return new C3zahyo(y*p.z - z * p.y , z * p.x - x * p.z , x*p.y - y*p.x);
	}
	/// <summary>
	/// Dot product; for two unit vectors this is the cosine of the angle between them.
	/// </summary>
	public double Vnai(C3zahyo p){
	    return ( x * p.x + y * p.y + z * p.z);
	}
	/// <summary>
	/// Turns +x toward +y by rad. The old x and y are saved first, because x is overwritten before
	/// y is computed.
	/// </summary>
	public void RotateZ(double rad){
	    double dX,dY;
	    dX=x;
	    dY=y;
	    x = Math.Cos(rad) * dX - Math.Sin(rad) * dY;
	    y = Math.Sin(rad) * dX + Math.Cos(rad) * dY;
	}
	/// <summary>
	/// Turns +x toward +z; rad = π/2 maps (1,0,0) to (0,0,1).
	/// </summary>
	public void RotateY(double rad){
	    double dX,dZ;
	    dX=x;
	    dZ=z;
	    x = Math.Cos(rad) * dX - Math.Sin(rad) * dZ;
	    z = Math.Sin(rad) * dX + Math.Cos(rad) * dZ;
	}
	/// <summary>
	/// Turns +y toward -z; rad = π/2 maps (0,1,0) to (0,0,-1).
	/// </summary>
	public void RotateX(double rad){
	    double dY,dZ;
	    dY=y;
	    dZ=z;
	    y = Math.Cos(rad) * dY + Math.Sin(rad) * dZ;
	    z = -Math.Sin(rad) * dY + Math.Cos(rad) * dZ;
	}
	public double Leng(){
	    return Math.Sqrt(x*x+y*y+z*z);
	}
	public double LengXYZ(C3zahyo p1){
	    return Math.Sqrt( (p1.x - x)*(p1.x - x) + (p1.y-y)*(p1.y-y) + (p1.z-z)*(p1.z-z) );
	}
	public double LengXY(C3zahyo p1) {
	    return Math.Sqrt((p1.x-x)*(p1.x-x) + (p1.y-y)*(p1.y-y) );
	}
	public double LengXZ(C3zahyo p1){
	    return Math.Sqrt((p1.x-x)*(p1.x-x) + (p1.z-z)*(p1.z-z) ) ;
	}
	public double LengYZ(C3zahyo p1){
	    return Math.Sqrt((p1.y-y)*(p1.y-y) + (p1.z-z)*(p1.z-z) );
	}
	/// <summary>
	/// Signed angle at this point between the directions to p3 and p2. Both directions are
	/// normalised; a dot above 1 from rounding gives 0, and one below -1 gives π. For collinear
	/// directions the cross product has no length, so the unsigned angle is returned. Otherwise the
	/// result is negative when pVec points to the same side as pv32 × pv34. Example: this at the
	/// origin, p3=(1,0,0), p2=(0,1,0), pVec=(0,0,1) gives a cross of (0,0,1) and a result of -π/2.
	/// </summary>
	public double TcRad3( C3zahyo p2,C3zahyo p3,C3zahyo pVec){
	    C3zahyo pv32 = new C3zahyo(p3.x - x,p3.y - y,p3.z - z);
	    C3zahyo pv34 = new C3zahyo(p2.x - x,p2.y - y,p2.z - z);
	    if( pv32.Vect() == 0 ) return 0.0;
	    if( pv34.Vect() == 0 ) return 0.0;
	    double dVnai = pv32.Vnai( pv34);
	    double dRad= 0.0;
	    if( Math.Abs(dVnai) <= 1.0){
		dRad = Math.Acos(dVnai);
	    }else if( dVnai < -1.0){
		dRad = Math.PI;
	    }else return 0.0;
	    C3zahyo pVec2 = pv32.Vgai( pv34);
	    if( pVec2.Vect() == 0) return dRad;
	    C3zahyo pVec3 = new C3zahyo(pVec);
	    if( pVec3.Vect() == 0) return 0.0;
	    double dVnai2 = pVec3.Vnai(pVec2);
	    if( dVnai2 > 0.0) dRad = -dRad;
		return dRad;
	}
	/// <summary>
	/// Unsigned form of TcRad3, in [0, π]; it returns 0 when either direction is degenerate.
	/// </summary>
	public double TcRad4(C3zahyo p2,C3zahyo p3){
	    C3zahyo pv32 = new C3zahyo(p3.x - x,p3.y - y,p3.z - z);
	    C3zahyo pv34 = new C3zahyo(p2.x - x,p2.y - y,p2.z - z);
	    if( pv32.Vect() == 0 ) return 0.0;
	    if( pv34.Vect() == 0 ) return 0.0;
	    double dVnai = pv32.Vnai( pv34);
	    if( Math.Abs(dVnai) <= 1.0){
		return Math.Acos(dVnai);
	    }else if( dVnai < -1.0){
		return Math.PI;
	    }else return 0.0;
	}
	/// <summary>
	/// Returns dH2 + dH1/sin(dW), where dW is the angle from TcRad4. Example: dW = π/6, dH1 = 2,
	/// dH2 = 3 gives 3 + 4 = 7. An angle below 1e-7 simply returns dH1 + dH2.
	/// </summary>
	public double AngLng(C3zahyo p2,double dH1,C3zahyo p3,double dH2){
	    double dW = TcRad4(p2,p3);
	    if ( dW < 0.0000001) return dH1+dH2; 
	    else return (Math.Sin(dW)*dH2 + dH1) / Math.Sin(dW);
	}
	/// <summary>
	/// Point at distance L from this point toward p; a negative L goes away from p. Example: this
	/// at the origin, p=(3,4,0), L=10 gives (6,8,0). Coincident points give a copy of this point.
	/// </summary>
	public C3zahyo TcLngs(C3zahyo p,double L){
	    C3zahyo pTmp = new C3zahyo(p.x - x,p.y - y,p.z - z);
	    if( pTmp.Vect()==0){
		return new C3zahyo(x,y,z);
	    }
	    pTmp *= (L);
	    return new C3zahyo(x + pTmp.x,y + pTmp.y,z+pTmp.z);
	}
	/// <summary>
	/// Offsets this point by L times the vector that lin.Vect returns.
	/// </summary>
	public C3zahyo TcLng2(C3line lin, double L){
	    C3zahyo pVect = lin.Vect();
	    pVect *= L;
	    return new C3zahyo(x+pVect.x,y+pVect.y,z+pVect.z);
	}
	public C3zahyo TcMidp(C3zahyo p){
	    return new C3zahyo((x + p.x)/2.0,(y + p.y) / 2.0 , (z+p.z)/2.0);
	}
	/// <summary>
	/// Splits the segment from this point to p in the ratio ratio1:ratio2. Each end is weighted by
	/// the other ratio. Example: this at the origin, p=(4,0,0), ratio 1:3 gives (1,0,0). If either
	/// ratio is near zero, or the points coincide, a copy of this point comes back.
	/// </summary>
	public C3zahyo TcNGHi(C3zahyo p,double ratio1,double ratio2){
	    double dRatio1,dRatio2;
	    if( Math.Abs( ratio1 * ratio2) < Eps)
		return new C3zahyo(x,y,z);
	    if( LengXYZ(p) < Eps)
		return new C3zahyo(x,y,z);
	    dRatio1 = ratio1 / (ratio1 + ratio2);
	    dRatio2 = ratio2 / (ratio1 + ratio2);
	    return new C3zahyo(x * dRatio2 + p.x * dRatio1,
			       y * dRatio2 + p.y * dRatio1,
			       z * dRatio2 + p.z * dRatio1);
	}
	/// <summary>
	/// Moves toward p so that the XY projection advances by exactly L, with z changing in
	/// proportion. Example: this at the origin, p=(3,4,12), L=10: the XY length is 5, so the result
	/// is (6,8,24). Directions along x or y move by exactly L on that axis; a vertical direction
	/// returns a copy.
	/// </summary>
	public C3zahyo TcLngXY(C3zahyo p,double L){
	    if( Math.Abs(L) < Eps) return new C3zahyo(x,y,z);
	    double leng = LengXY(p);
	    if( leng < Eps) return new C3zahyo(x,y,z);
	    C3zahyo pVect = new C3zahyo(p.x - x,p.y - y,p.z - z);
	    if ( pVect.IsZvec()) return new C3zahyo( x,y,z);
	    if( pVect.IsXvec() ){
		if( pVect.x > 0) return new C3zahyo(x + L , y , z);
		else return new C3zahyo(x - L , y , z);
	    }	    
	    if( pVect.IsYvec() ){
		if( pVect.y > 0) return new C3zahyo(x , y + L , z);
		else return new C3zahyo(x , y - L , z);
	    }	    
	    return new C3zahyo(x + pVect.x * L /leng,y+pVect.y * L / leng , z+pVect.z * L / leng);
	}
	/// <summary>
	/// Moves toward p so that z changes by exactly L, with x and y scaled alike. Example: this at
	/// the origin, p=(1,2,4), L=2 gives (0.5,1,2). Directions along x or y have no z change, so
	/// they return a copy.
	/// </summary>
	public C3zahyo TcLngZ( C3zahyo p,double L){
	    C3zahyo pVect = new C3zahyo(p.x - x,p.y - y,p.z - z);
	    if( pVect.IsZvec()){
		if(p.z-z>0) return new C3zahyo(x,y,z+L);
		return new C3zahyo(x,y,z-L);
	    }
	    if( pVect.IsXvec()){
		return new C3zahyo(x,y,z);
	    }
	    if(pVect.IsYvec()){
		return new C3zahyo( x,y,z);
	    }
	    double leng = Math.Abs(pVect.z);
	    return new C3zahyo(x + pVect.x * L / leng, y+pVect.y*L/leng,z+pVect.z*L/leng);
	}
	/// <summary>
	/// Foot of the perpendicular from this point onto Lin. dt is the offset from (Sx,Sy,Sz)
	/// projected on VecL, divided by VecL's squared length, and the result is Lps + VecL·dt. A VecL
	/// shorter than Eps returns a copy.
	/// </summary>
	public C3zahyo TcVasi(C3line Lin){
	    C3zahyo lensp = Lin.VecL();
	    if ( lensp.Leng() < Eps) return new C3zahyo(x,y,z);
	    double dt = ( lensp.x * (x - Lin.Sx) + lensp.y * (y - Lin.Sy) + lensp.z*(z - Lin.Sz)) / lensp.Squ();
	    return new C3zahyo(Lin.Lps + lensp * dt);
	}
	/// <summary>
	/// Point L away from this one, at right angles in the XY plane to the unit direction toward p;
	/// z stays the same. Example: this at the origin, p=(1,0,0), L=2 gives (0,2,0) for flg 1 and
	/// (0,-2,0) otherwise. The direction is normalised in 3D, so a z difference shortens the
	/// offset.
	/// </summary>
	public C3zahyo TcZrot(C3zahyo p,double L,int flg){
	    if(L<0.0) return new C3zahyo(x,y,z);
	    C3zahyo lensp = new C3zahyo(p.x - x,p.y - y,p.z -z);
	    if( lensp.Vect()==0) return new C3zahyo(x,y,z);
	    if( flg == 1) return new C3zahyo(x - lensp.y * L,y + lensp.x * L , z);
	    else return new C3zahyo(x + lensp.y * L,y- lensp.x * L , z );
	}
	/// <summary>
	/// Maps the offset from this point to p through the basis Xcos, Ycos, Zcos, as dX·Xcos +
	/// dY·Ycos + dZ·Zcos. The result is not shifted back by this point.
	/// </summary>
	public C3zahyo TcRtrn(C3zahyo Xcos,C3zahyo Ycos,C3zahyo Zcos,C3zahyo p){
	    double dX = p.x - x;
	    double dY = p.y - y;
	    double dZ =  p.z - z;
	    double dx = dX * Xcos.x + dY * Ycos.x + dZ*Zcos.x;
	    double dy = dX * Xcos.y + dY * Ycos.y + dZ*Zcos.y;
	    double dz = dX * Xcos.z + dY * Ycos.z + dZ*Zcos.z;
	    return new C3zahyo( dx, dy, dz);
	}
	/// <summary>
	/// When this point and p differ only in z, mode picks the axis: 10 is +x, 11 is -x, 20 is +y,
	/// and any other value is -y. Otherwise a face is built through this point, p, and a third
	/// point; that point is raised by L in z for modes below 20, or set to the TcZrot side point.
	/// The face's TcVhei times L is then added for modes 10 and 20, and subtracted for other modes.
	/// </summary>
	public C3zahyo Tc2rvp(C3zahyo p, double L ,int mode){
	    C3zahyo p1 = new C3zahyo(x,y,z);
	    C3zahyo p3 = new C3zahyo(p);
	    C3zahyo p2 = p1 - p3;
	    if( p2.IsZvec()){
		if( mode == 10) return new C3zahyo(x + L ,y , z);
		if( mode == 11) return new C3zahyo(x - L ,y , z);
		if( mode == 20) return new C3zahyo(x , y + L  , z);
		return new C3zahyo(x , y - L  , z);
	    }
	    C3zahyo p4 = new C3zahyo(x,y,z);
	    if(mode < 20) p4.AddZ(L);
	    else{
		p4 = TcZrot(p3,L,1);
	    }
	    C3face p5 = new C3face(p1,p3,p4);
	    C3zahyo vct4 = p5.TcVhei();
	    vct4 *= L;
	    if( mode == 10 || mode == 20) return p1 + vct4;
	    return p1 - vct4;
	}
	/// <summary>
	/// Unit bisector at P2 of the directions to this point and to P3. Example: this=(1,0,0), P2 at
	/// the origin, P3=(0,1,0) gives (1,1,0)/√2. If only one direction is degenerate, the other unit
	/// vector is returned; if both are, the zero vector. Opposite directions sum to zero, and Vect
	/// leaves that zero.
	/// </summary>
	public C3zahyo TcVdev(C3zahyo P2,C3zahyo P3){
	    C3zahyo pVect2 = new C3zahyo(x - P2.x , y-P2.y,z - P2.z );
	    C3zahyo pVect3 = P3 - P2;
	    if( pVect2.Leng() < Eps && pVect3.Leng() < Eps) return new C3zahyo();
	    if( pVect2.Vect() == 0){
		pVect3.Vect();
		return pVect3;
	    }
	    if( pVect3.Vect() == 0) return pVect2;
	    C3zahyo pRet = pVect2 + pVect3;
	    pRet.Vect();
	    return pRet;
	}
	/// <summary>
	/// Moves Dst from this point along the bisector of the directions to p2 and p3. The sum of the
	/// unit directions, halved and placed at this point, gives the target for TcLngs. Example: this
	/// at the origin, p2=(2,0,0), p3=(0,5,0), Dst=√2 gives (1,1,0). Opposite directions return this
	/// point.
	/// </summary>
	public C3zahyo TcQrvc( C3zahyo p2, C3zahyo p3, double Dst){
	    C3zahyo p1 = new C3zahyo(x,y,z);
	    C3zahyo p4 = p2 - p1;
	    C3zahyo p5 = p3 - p1;
	    if( p4.Leng() < Eps && p5.Leng() < Eps ) return p1;
	    if( p4.Vect() == 0) return TcLngs(p3,Dst);
	    if( p5.Vect() == 0) return TcLngs(p2,Dst);
	    C3zahyo p6 = p4 + p5;
	    if( p6.Leng() < Eps) return p1;
	    p6 = p6 / (2.0);
	    p6 += p1;
	    return TcLngs(p6,Dst);
	    
	}
	/// <summary>
	/// For a line along an axis, returns the coordinate plane through this point that is
	/// perpendicular to that axis, using points 1000 along the other two axes. Otherwise the
	/// plane's extra points come from the TcVhei vectors of two helper faces, each scaled by 1000.
	/// </summary>
	public C3face Tclnvc(C3zahyo p2){
	    C3zahyo p1 = new C3zahyo(x,y,z);
	    C3zahyo p3 = new C3zahyo(p2);
	    C3zahyo vct1 = p1 - p3;
	    double dLng = 1000.0;
	    if( vct1.IsZvec())
		return new C3face(x,y,z,x + dLng,y,z,x,y + dLng,z);
	    if( vct1.IsXvec()){
		return new C3face(x,y,z,x,y+ dLng,z,x,y,z + dLng);
	    }
	    if( vct1.IsYvec() ){
		return new C3face(x,y,z,x+dLng,y,z,x,y,z + dLng);
	    }
	    C3zahyo p4 = TcZrot(p3,dLng,1);
	    C3face face1 = new C3face(p1,p3,p4);
	    C3zahyo p5 = p1 + (face1.TcVhei())*dLng;
	    C3face face2 = new C3face(x,y,z,p2.x,p2.y,p2.z,x,y,z+dLng);
	    C3zahyo p6 = p1 + (face2.TcVhei())*dLng;
	    return new C3face(p1,p6,p5);
	}
	/// <summary>
	/// Rotates p about this point: translate to the origin, apply RotateZ, RotateY, then RotateX,
	/// and translate back. Changing the order changes the result, because rotations do not commute.
	/// </summary>
	public C3zahyo TcRotp(double XYrad,double XZrad,double YZrad,C3zahyo p){
	    C3zahyo pr = new C3zahyo(p.x - x,p.y - y, p.z - z);
	    pr.RotateZ(XYrad);
	    pr.RotateY(XZrad);
	    pr.RotateX(YZrad);
	    pr.AddX(x);
	    pr.AddY(y);
	    pr.AddZ(z);
	    return pr;
	}
	/// <summary>
	/// Rotates the first n entries in place; n must not exceed p.Length.
	/// </summary>
	public void TcRot2(double XYrad,double XZrad,double YZrad,int n,ref C3zahyo[] p){
	    int i;
	    for(i=0;i<n;i++){
		p[i] = TcRotp(XYrad,XZrad,YZrad,p[i]);
	    }
	}
	/// <summary>
	/// Left-hand perpendicular in XY at distance L, like TcZrot with flg 1. The direction is
	/// normalised in 3D, and a vertical direction returns a copy.
	/// </summary>
	public C3zahyo CrossXYZ(C3zahyo p,double L){
	    C3zahyo pVct = new C3zahyo(p.x - x ,p.y - y ,p.z -z);
	    if( pVct.Vect() ==0) return new C3zahyo(x,y,z);
	    if( pVct.IsZvec()) return new C3zahyo(x,y,z);
	    return new C3zahyo( -pVct.y*L + x, pVct.x * L + y , z );
	}
	/// <summary>
	/// Drops z before normalising, so the XY offset is exactly L. Example: this at the origin,
	/// p=(3,4,100), L=5 gives (-4,3,0).
	/// </summary>
	public C3zahyo CrossXYZ_Z(C3zahyo p,double L){
	    C3zahyo pVct = new C3zahyo(p.x - x ,p.y - y ,0.0);
	    if( pVct.Vect() ==0) return new C3zahyo(x,y,z);
	    if( pVct.IsZvec()) return new C3zahyo(x,y,z);
	    return new C3zahyo( -pVct.y*L + x, pVct.x * L + y , z );
	}

	/// <summary>
	/// Perpendicular in the XZ plane at distance L, keeping y; a direction along y returns a copy.
	/// CrossYZ does the same in YZ and skips directions along x.
	/// </summary>
	public C3zahyo CrossXZ( C3zahyo p,double L){
	    C3zahyo pVct = new C3zahyo(p.x - x ,p.y - y ,p.z -z);
	    if( pVct.Vect() ==0) return new C3zahyo(x,y,z);
	    if( pVct.IsYvec()) return new C3zahyo(x,y,z);
	    return new C3zahyo( -pVct.z*L + x, y, pVct.x * L + z );
	}  
	public C3zahyo CrossYZ( C3zahyo p,double L){
	    C3zahyo pVct = new C3zahyo(p.x - x ,p.y - y ,p.z -z);
	    if( pVct.Vect() ==0) return new C3zahyo(x,y,z);
	    if( pVct.IsXvec()) return new C3zahyo(x,y,z);
	    return new C3zahyo( x, -pVct.z*L + y, pVct.y * L + z );
	}      
	/// <summary>
	/// Steps dL1 from this point toward p2, then adds dL2 times the TcVhei of a face built from
	/// this point, p2 and p3. With nFlg 1, p3 is passed to the face before p2. If p2 is within 0.1
	/// of this point, a copy comes back; if TcVhei is shorter than 0.1, the sideways step is
	/// skipped.
	/// </summary>
	public C3zahyo CrsRXYZ(C3zahyo p2,C3zahyo p3,double dL1,double dL2,int nFlg){
	    if( LengXYZ(p2) < 0.1) return new C3zahyo(x,y,z);
	    C3zahyo p4 = TcLngs(p2,dL1);
	    C3face face;
	    if( nFlg != 1) face= new C3face(x,y,z,p2.x,p2.y,p2.z,p3.x,p3.y,p3.z);
	    else face= new C3face(x,y,z,p3.x,p3.y,p3.z,p2.x,p2.y,p2.z);
	    C3zahyo p6 = face.TcVhei();
	    if( p6.Leng() < 0.1) return p4;
	    return p4 + p6 * dL2;
	}
	/// <summary>
	/// Shifts the polyline this→p2→p3 sideways by Lng in XY, using the normal of the first segment,
	/// and keeps the segment vectors. Example: this at the origin, p2=(10,0,0), p3=(10,10,0), Lng=1
	/// gives (0,1,0), (10,1,0) and (10,11,0). If the first segment is empty, the second segment's
	/// normal is used.
	/// </summary>
	public void MoveLin(C3zahyo p2,C3zahyo p3,double Lng,out C3zahyo Out1,out C3zahyo Out2,out C3zahyo Out3){
	    if( Math.Abs(Lng) < Eps){
		Out1 = new C3zahyo(x,y,z);
		Out2 = new C3zahyo(p2);
		Out3 = new C3zahyo(p3);
		return;
	    }
	    C3zahyo p4 = new C3zahyo(p2.x - x,p2.y - y,p2.z - z);
	    C3zahyo p5 = new C3zahyo(p3.x - p2.x,p3.y - p2.y,p3.z - p2.z);
	    if( p4.Leng() <= Eps && p5.Leng() <= Eps){
		Out1 = new C3zahyo(x,y,z);
		Out2 = new C3zahyo(p2);
		Out3 = new C3zahyo(p3);
		return;
	    }
	    if( p4.Leng() <= Eps){
		Out1 = p2.CrossXYZ(p3,Lng);
		Out2 = new C3zahyo(Out1);
		Out3 = Out2 + p5;
		return;
	    }
	    if( p5.Leng() <= Eps){
		Out1 = CrossXYZ(p2,Lng);
		Out2 = Out1 + p4;
		Out3 = new C3zahyo(Out2);
		return;
	    }
	    Out1 = CrossXYZ(p2,Lng);
	    Out2 = Out1 + p4;
	    Out3 = Out2 + p5;
	}

	/// <summary>
	/// Classifies this point against the line from S to E: 1 means at S, 2 means at E, and -1 means
	/// off the line. The cross of the two unit directions must reach 0.001 for -1. On the line, 0
	/// means between the ends, because the unit directions are opposite and differ by about 2. 10
	/// means beyond the S side, and 20 beyond the E side.
	/// </summary>
	public int CheckOnLine(C3line lin){
	    C3zahyo p=new C3zahyo(x - lin.Sx ,y - lin.Sy , z - lin.Sz);
	    double dLen1 = p.Leng();
	    if(p.Vect() == 0) return 1;
	    C3zahyo p2  = new C3zahyo(x - lin.Ex ,y - lin.Ey , z - lin.Ez);
	    double dLen2 = p2.Leng();
	    if( p2.Vect() == 0) return 2;
	    C3zahyo p3 = p.Vgai(p2);
	    if( p3.Leng() < 0.001){
		C3zahyo p4 = p - p2;
		if( p4.Leng() > Eps) return 0;
		if( dLen1 < dLen2) return 10;
		return 20;
	    }else return -1;		
	}
	/// <summary>
	/// Same codes as the overload above, with p1 as the start and p2 as the end.
	/// </summary>
	public int CheckOnLine(C3zahyo p1,C3zahyo p2){
	    C3zahyo p=new C3zahyo(x - p1.x ,y - p1.y , z - p1.z);
	    double dLen1 = p.Leng();
	    if(p.Vect() == 0) return 1;
	    C3zahyo p3  = new C3zahyo(x - p2.x ,y - p2.y , z - p2.z);
	    double dLen2 = p3.Leng();
	    if( p3.Vect() == 0) return 2;
	    C3zahyo p4 = p.Vgai(p3);
	    if( p4.Leng() < 0.001){
		C3zahyo p5 = p - p3;
		if( p5.Leng() > Eps) return 0;
		if( dLen1 < dLen2) return 10;
		return 20;
	    }else return -1;		
	}
	/// <summary>
	/// Same codes in the XY projection; z is ignored. Collinearity uses the 2D cross product of the
	/// unit directions, with a threshold of Eps.
	/// </summary>
	public int CheckOnLineXY(C3line lin){
	    C2zahyo p=new C2zahyo(x - lin.Sx ,y - lin.Sy );
	    double dLen1 = p.Leng();
	    if(p.Vect() == 0) return 1;
	    C2zahyo p2  = new C2zahyo(x - lin.Ex ,y - lin.Ey );
	    double dLen2 = p2.Leng();
	    if( p2.Vect() == 0) return 2;
	    double  d3 = p.Xp * p2.Yp - p.Yp * p2.Xp;
	    if( Math.Abs(d3) < Eps){
		C2zahyo p4 = p - p2;
		if( p4.Leng() > Eps) return 0;
		if( dLen1 < dLen2) return 10;
		return 20;
	    }else return -1;		
	}
	public int CheckOnLineXY(C3zahyo p1,C3zahyo p2){
	    C2zahyo p=new C2zahyo(x - p1.x ,y - p1.y );
	    double dLen1 = p.Leng();
	    if(p.Vect() == 0) return 1;
	    C2zahyo p3  = new C2zahyo(x - p2.x ,y - p2.y );
	    double dLen2 = p3.Leng();
	    if( p3.Vect() == 0) return 2;
	    double  d3 = p.Xp * p3.Yp - p.Yp * p3.Xp;
	    if( Math.Abs(d3) < Eps){
		C2zahyo p4 = p - p3;
		if( p4.Leng() > Eps) return 0;
		if( dLen1 < dLen2) return 10;
		return 20;
	    }else return -1;		
	}
	
    }
}
