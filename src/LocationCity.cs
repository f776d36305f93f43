/*
 * Requests a city name from a web location service. BeginLocation stores a callback and starts a
 * coroutine that fetches the URL, maps the JSON reply onto ResponseBody and its nested classes,
 * and passes the city name on.
 */
using System.Collections;
using LitJson;
using SingleInstance;
using UnityEngine;


public class LocationCity : MonoSingleInstance<LocationCity>
{
    private string text;

    private string url = "http://api.map.baidu.com/location/ip?ak=YOUR_BAIDU_AK&coor=bd09ll";


    public delegate void GetCity(string city);



    public GetCity getCity;


    public void BeginLocation(GetCity _getCity)
    {
        // Replaces any earlier callback, so a request still in flight will deliver to this one.
        getCity = _getCity;

        StartCoroutine(Request());
    }


    // Update is called once per frame
    private void Update()
    {
    }


    private IEnumerator Request()
    {
        WWW www = new WWW(url);
        yield return www;
        // On a network error the callback is never invoked and stays stored.
        if (string.IsNullOrEmpty(www.error))
        {
            ResponseBody req = JsonMapper.ToObject<ResponseBody>(www.text);

            if (getCity != null)
            {
                // Any missing level of the reply yields an empty string instead of a null
                // reference.
                if (req != null && req.content != null && req.content.address_detail != null)
                    getCity(req.content.address_detail.city);
                else
                    getCity(string.Empty);

                // Cleared after use so each BeginLocation delivers at most one result.
                getCity = null;
            }
        }
    }
}

/// <summary>
/// Field names match the JSON keys so the mapper can fill them by name; the nested classes below
/// follow the same rule.
/// </summary>
public class ResponseBody
{
    public string address;
    public content content;
    public int status;

    public ResponseBody()
    {
        address = null;
        content = null;
        status = 0;
    }
}

public class content
{
    public string address;
    public address_detail address_detail;
    public point point;

    public content()
    {
        address = null;
        address_detail = null;
        point = null;
    }
}

public class address_detail
{
    public string city;
    public int city_code;
    public string district;
    public string province;
    public string street;
    public string street_number;

    public address_detail()
    {
        city = null;
        city_code = 0;
        district = null;
        province = null;
        street = null;
        street_number = null;
    }
}

public class point
{
    public string x;
    public string y;

    public point()
    {
        x = null;
        y = null;
    }
}
