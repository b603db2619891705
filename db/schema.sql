-- The shop's database: tables and columns as TradeContext maps the entities, with a small seed.
CREATE TABLE role (roleid integer PRIMARY KEY, rolename text);
CREATE TABLE users (
    userid serial PRIMARY KEY,
    usersurname text NOT NULL,
    username text NOT NULL,
    userpatronymic text,
    userlogin text NOT NULL UNIQUE,
    userpassword text NOT NULL,
    userrole integer NOT NULL REFERENCES role
);
CREATE TABLE pickuppoints (pickuppointid serial PRIMARY KEY, pickuppointname text);
CREATE TABLE category (categoryid serial PRIMARY KEY, categoryname text);
CREATE TABLE manufacturer (manufacturerid serial PRIMARY KEY, manufacturername text);
CREATE TABLE porductprovider (porductproviderid serial PRIMARY KEY, porductprovidername text);
CREATE TABLE productunit (unitid serial PRIMARY KEY, unitname text NOT NULL);
CREATE TABLE products (
    productarticlenumber text PRIMARY KEY,
    productname text,
    productdescription text,
    productphoto bytea,
    productcost numeric(19, 2),
    productdiscountamount smallint,
    productquantityinstock integer,
    imagename text,
    unitid integer REFERENCES productunit,
    productmaxdiscount integer,
    categoryid integer REFERENCES category,
    manufacturerid integer REFERENCES manufacturer,
    porductproviderid integer REFERENCES porductprovider
);
CREATE TABLE orders (
    orderid serial PRIMARY KEY,
    orderdeliverydate date NOT NULL,
    orderstatus text,
    orderpickuppoint integer NOT NULL REFERENCES pickuppoints,
    ordersumcost numeric(19, 2),
    clientname text
);
CREATE TABLE orderproduct (
    orderid integer REFERENCES orders,
    productarticlenumber text REFERENCES products,
    productcount integer,
    PRIMARY KEY (orderid, productarticlenumber)
);

-- Roles 1 and 3 manage orders, role 2 is a client.
INSERT INTO role VALUES (1, 'Администратор'), (2, 'Клиент'), (3, 'Менеджер');
INSERT INTO users (usersurname, username, userpatronymic, userlogin, userpassword, userrole) VALUES
    ('Иванов', 'Иван', 'Иванович', 'admin', 'admin', 1),
    ('Петров', 'Пётр', 'Петрович', 'client', 'client', 2),
    ('Сидорова', 'Анна', 'Сергеевна', 'manager', 'manager', 3);
INSERT INTO pickuppoints (pickuppointname) VALUES
    ('г. Москва, ул. Ленина, 1'), ('г. Москва, ул. Садовая, 15'), ('г. Казань, ул. Баумана, 7');
INSERT INTO category (categoryname) VALUES ('Обувь'), ('Аксессуары');
INSERT INTO manufacturer (manufacturername) VALUES ('ОбувьПром'), ('Северный шаг'), ('Городская мода');
INSERT INTO porductprovider (porductprovidername) VALUES ('ООО Поставка'), ('ООО Обувь оптом');
INSERT INTO productunit (unitname) VALUES ('шт.');
INSERT INTO products (productarticlenumber, productname, productdescription, productcost, productdiscountamount,
                      productquantityinstock, imagename, unitid, productmaxdiscount, categoryid, manufacturerid,
                      porductproviderid) VALUES
    ('A112T4', 'Ботинки зимние', 'Тёплые ботинки на меху', 4990, NULL, 6, 'A112T4.png', 1, 30, 1, 1, 1),
    ('F635R4', 'Кроссовки беговые', 'Лёгкие кроссовки для бега', 3244, 5, 12, 'F635R4.png', 1, 20, 1, 2, 1),
    ('H782T5', 'Туфли классические', 'Кожаные туфли', 4499, 12, 2, NULL, 1, 25, 1, 3, 2),
    ('G783F5', 'Сапоги резиновые', 'Непромокаемые сапоги', 1800, 15, 9, 'G783F5.png', 1, 30, 1, 1, 2),
    ('J384T6', 'Кеды летние', 'Кеды из текстиля', 2100, 25, 3, NULL, 1, 30, 1, 2, 1),
    ('D572U8', 'Крем для обуви', 'Бесцветный крем', 450, 10, 40, NULL, 1, 15, 2, 3, 2);
INSERT INTO orders (orderdeliverydate, orderstatus, orderpickuppoint, ordersumcost, clientname) VALUES
    (current_date - 20, 'Завершен', 1, 8140.00, 'Петров Пётр Петрович'),
    (current_date + 4, 'Новый', 2, 3870.00, NULL),
    (current_date + 6, 'Новый', 3, 7040.92, 'Петров Пётр Петрович');
INSERT INTO orderproduct VALUES
    (1, 'A112T4', 1), (1, 'J384T6', 2),
    (2, 'G783F5', 2), (2, 'D572U8', 2),
    (3, 'H782T5', 1), (3, 'F635R4', 1);
